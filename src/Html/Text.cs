namespace Translator.Html {
	/// <summary>
	/// Class the represents a text element.
	/// </summary>
	class Text : SimpleElement {
		/// <summary>
		/// The text is stored exactly as read from the document and returned unchanged.
		/// </summary>
		private string text = "";

		/// <summary>
		/// Construnts text node with text passed.
		/// </summary>
		/// <param name="text">text in the text node.</param>
		public Text(string text) : base("#TEXT") { 
			// Held verbatim, with no entity decoding or whitespace trimming.
			this.text = text;
		}

		/// <summary>
		/// Returns a string containing txt in text node.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return text;
		}
	}
}
