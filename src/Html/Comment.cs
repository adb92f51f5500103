namespace Translator.Html {
	/// <summary>
	/// Class the represents a comment element.
	/// </summary>
	class Comment : SimpleElement {
		private string text = "";
		public Comment(string text) : base("#COMMENT") { 
			this.text = text;
		}

		/// <summary>
		/// Returns comment tag for the text inside comment.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// The stored text excludes the comment delimiters, so they are added back here.
			return "<!--" + text + "-->";
		}
	}
}
