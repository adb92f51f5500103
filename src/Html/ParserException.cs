using System;

namespace Translator.Html {
	/// <summary>
	/// Special exception class made for parsing exceptions.
	/// </summary>
	class ParserException : Exception {
		/// <summary>
		/// Constructs parser exception.
		/// </summary>
		public ParserException() { }
	}
}
