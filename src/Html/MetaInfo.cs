namespace Translator.Html {
	/// <summary>
	/// Meta element class, for meta data tags in document.
	/// </summary>
	class MetaInfo : SimpleElement {
		private string text = "";

		/// <summary>
		/// Constructs meta information element.
		/// </summary>
		/// <param name="text">text in meta data</param>
		public MetaInfo(string text)
			: base("#METAINFO") {
			this.text = text;
		}

		/// <summary>
		/// Returns meta element in correct format.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// The stored text excludes the "<!" and ">" delimiters, so they are added back here;
			// "!DOCTYPE html" style content round-trips unchanged.
			return "<!" + text + ">";
		}
	}
}
