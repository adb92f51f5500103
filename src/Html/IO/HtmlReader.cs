using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Translator.Html.IO {
	/// <summary>
	/// Reader that is one-character ahead of incoming data. Used for runtime parsing of HTML document.
	/// </summary>
	class HtmlReader {
		private StreamReader reader;
		/// <summary>
		/// Pushed-back characters are served before the stream, last pushed first.
		/// </summary>
		private Stack<char> buffer = new Stack<char>();

		/// <summary>
		/// Constructs HTML Reader.
		/// </summary>
		/// <param name="stream">stream to read from</param>
		/// <param name="enc">encoding used in HTML document</param>
		public HtmlReader(Stream stream, Encoding enc) {
			reader = new StreamReader(stream, enc);
		}

		/// <summary>
		/// Reads a character from the reader.
		/// </summary>
		/// <returns></returns>
		public int Read() {
			if (buffer.Count == 0) {
				return reader.Read();
			} else {
				return buffer.Pop();
			}
		}

		/// <summary>
		/// Peeks for a character in HTML document, without moving pointer forward.
		/// </summary>
		/// <returns></returns>
		public int Peek() {
			if (buffer.Count == 0) {
				return reader.Peek();
			} else {
				return buffer.Peek();
			}
		}

		/// <summary>
		/// Puts back one character.
		/// </summary>
		/// <param name="c">char to put back</param>
		public void Push(char c) {
			buffer.Push(c);
		}

		/// <summary>
		/// Puts back a string. Pushes characters from the last one to first.
		/// </summary>
		/// <param name="s"></param>
		public void Push(string s) {
			// Pushing in reverse order leaves the first character on top, so "</ul" reads back as
			// '<', '/', 'u', 'l'.
			foreach (var c in s.ToCharArray().Reverse()) {
				buffer.Push(c);
			}
		}

		/// <summary>
		/// Determines if the end of the HTML source is reached.
		/// </summary>
		public bool EndOfStream {
			get {
				// The stream is finished only once every pushed-back character has also been read.
				return buffer.Count == 0 && reader.EndOfStream;
			}
		}
	}
}
