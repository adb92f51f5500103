using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Translator.Html.IO;
using System.IO;

namespace Translator.Html {
	/// <summary>
	/// Parser class, that transforms HTML document in Stream to binary document tree.
	/// </summary>
	class Parser {
		private HtmlReader reader;
		private Document document;

		/// <summary>
		/// Parse <paramref name="stream"/> and return Document tree that represents HTML document.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		public Document Parse(Stream stream) {
			return Parse(stream, Encoding.Default);
		}

		/// <summary>
		/// Parse data in <paramref name="stream "/> in <paramref name="encoding"/> and return Document element tree that represents HTML document.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="encoding"></param>
		public Document Parse(Stream stream, Encoding encoding) {
			document = new Document();
			var bs = new BufferedStream(stream);
			reader = new HtmlReader(bs, encoding);
			ParseCData(document, true);
			return document;
		}

		/// <summary>
		/// Parse character data for defined parent and add all children of parent to parent element.
		/// </summary>
		/// <param name="parent"></param>
		private void ParseCData(Element parent) {
			ParseCData(parent, false);
		}

		/// <summary>
		/// Parse character data for defined parent and add all children of parent to parent element.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="isRoot">is element parent a root of HTML document (Document element).</param>
		private void ParseCData(Element parent, bool isRoot) {
			// Consumes input until the parent's closing tag is met; only the document root may run
			// to end of stream.
			while (true) { 
				int current = reader.Peek();
				if (current == -1) {
					// End of input while an element is still open is an error for nested elements.
					if (!isRoot)
						throw new ParserException();

					break;
				}

				if (current != '<') {
					var textOrMetaData = ParseText();
					parent.AddChild(textOrMetaData);
				} else {
					reader.Read();		// moves one char right
					
					current = reader.Peek();

					switch (current) {
					case '/':		// closing tag
						reader.Read();
						string closeTagName = ReadWord();
						// Tag names compare case-insensitively, so </UL> closes <ul>.
						if (closeTagName.ToLower().Equals(parent.Name.ToLower())) {		// correct closing tag
							reader.Read();		// x>
							return;		// x closed t<x></x>
						} else if(IsImplicitCloseTag(parent, closeTagName)) {	// implicit close tag-->put closing tag back to the stream and close it implicitly
							reader.Push("</" + closeTagName);
							return;
						} else {	// incorrect closing tag
							// A stray closing tag that matches neither case is dropped by
							// consuming its '>'.
							reader.Read();		// Ignore closing tag
						}
						break;

					// A doubled "<<" is treated as text; ParseText folds the extra '<' into the
					// text.
					case '<':		// this is not a tag <</x
						reader.Push('<');		// put back '<'
						parent.AddChild(ParseText());	// this is text, parse text
						break;

					case '!':
						reader.Read();			// read '!'
						parent.AddChild(ParseMetaInfo());		// if next character is '!', this is a comment
						break;

					case -1:
						reader.Peek();
						throw new ParserException();

					default:
						string childName = ReadWord();
						// A new <li> directly inside an open <li> ends that item: the tag is put back
						// and this loop returns, so the grandparent parses it as its next child.
						if (ShouldBeSibling(parent, childName)) {
							reader.Push("<" + childName);
							return;
						} else {
							reader.Push(childName);
							// ParseElement returns only after the child's own content and closing tag
							// are parsed.
							Element child = ParseElement();
							parent.AddChild(child);
						}
						break;
					}
				}
			}
		}

		private bool ShouldBeSibling(Element parent, string childName) {
			switch (parent.Name.ToLower()) {
			case "li":
				switch (childName.ToLower()) {
				case "li":
					return true;
				}
				return false;
			}
			return false;
		}

		private bool IsImplicitCloseTag(Element parent, string closeTagName) {
			switch (parent.Name.ToLower()) {
			case "li":
				switch (closeTagName.ToLower()) {
				case "ul":
					return true;
				default:
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Parses element.
		/// </summary>
		/// <returns>Parsed element</returns>
		private Element ParseElement() {
			string name = ReadWord();
			Element element = new Element(name);

			while (true) {
				SkipWhitespaces();
				switch (reader.Peek()) {
				case '/':		// this element is self closing: <x ... />
					reader.Read();		// '/'
					reader.Read();		// '>'
					return element;

				case '>':
					reader.Read();			// '>'

					// Void elements such as br or img have no content or closing tag, so no child
					// parsing is done for them.
					if (!IsStandAloneElement(element))
						ParseCData(element);

					return element;			// <x ... >

				default:
					ParseAttrib(element);
					break;
				}
			}
		}

		public static bool IsStandAloneElement(Element element) {
			switch (element.Name.ToLower()) {
			case "area":
			case "base":
			case "basefont":
			case "br":
			case "col":
			case "frame":
			case "hr":
			case "img":
			case "input":
			case "isindex":
			case "link":
			case "meta":
			case "param":
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Parses attribute for specified element.
		/// </summary>
		/// <param name="element">parent element</param>
		private void ParseAttrib(Element element) {
			string name = ReadWord();
			string value;

			// An attribute without '=' is stored with a null value, as in "<input disabled>".
			if (Equal) {
				reader.Read();		// '=' eat it
				value = ReadValue();
			} else {
				value = null;
			}

			// StringDictionary.Add throws on a repeated attribute name within one tag.
			element.Attributes.Add(name, value);
		}

		/// <summary>
		/// Reads a word from an HTML reader
		/// </summary>
		/// <returns></returns>
		private string ReadWord() {
			StringBuilder sb = new StringBuilder();
			// Stops before '/', '>', '=' or whitespace so the caller can dispatch on that
			// character without pushing it back.
			while (!Whitespace && !ClosingTag && !TagEnd && !Equal && !StreamEnd) {
				sb.Append((char)reader.Read());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Reads attribute's value from HTML reader.
		/// Value can be quoted (name="value") or unquoted (name=value).
		/// Single quotes and double quotes are supported.
		/// </summary>
		/// <returns></returns>
		private string ReadValue() {
			StringBuilder sb = new StringBuilder();
			int c = reader.Peek();
			// Quoted values keep their quotes: name="a b" stores "\"a b\"" so output can reproduce
			// the original quoting.
			if (c == '"' || c == '\'') {		// value is quoted
				sb.Append((char)reader.Read());
				sb.Append(ReadDelim((char)c));
				sb.Append((char)reader.Read());
				return sb.ToString();
			} else {			// read unquoted value
				return ReadWord();
			}
		}

		/// <summary>
		/// Reads word that ends on delim.
		/// </summary>
		/// <param name="delim">delimiter for the last character</param>
		/// <returns></returns>
		private string ReadDelim(char delim) {
			StringBuilder sb = new StringBuilder();
			// A quote never closed reads to end of stream.
			while ((char)reader.Peek() != delim && !StreamEnd) {
				sb.Append((char)reader.Read());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Skip whitespaces in HTML reader.
		/// </summary>
		private void SkipWhitespaces() {
			while (Whitespace) {
				reader.Read();
			}
		}

		private bool Equal {
			get {
				if (reader.Peek() == '=')
					return true;

				return false;
			}
		}

		private bool TagBegin {
			get {
				if (reader.Peek() == '<')
					return true;

				return false;
			}
		}

		private bool TagEnd {
			get {
				if (reader.Peek() == '>')
					return true;

				return false;
			}
		}

		private bool Whitespace {
			get {
				switch (reader.Peek()) {
				case '\t':
				case '\n':
				case '\r':
				case ' ':
					return true;

				default:
					return false;
				}
			}
		}

		private bool ClosingTag {
			get {
				if(reader.Peek() == '/')
					return true;

				return false;
			}
		}

		private bool StreamEnd {
			get {
				return reader.EndOfStream;
			}
		}


		/// <summary>
		/// Parse meta informations.
		/// </summary>
		/// <returns></returns>
		private Element ParseMetaInfo() {
			StringBuilder sb = new StringBuilder();

			while (!TagEnd && !StreamEnd) {
				sb.Append((char)reader.Read());
			}

			// Content starting with "--" is a comment and must read past any '>' until the text
			// ends with "--" followed by '>', e.g. "<!-- a > b -->".
			if (sb.ToString().StartsWith("--")) {
				while ((!TagEnd || !sb.ToString().EndsWith("--")) && !StreamEnd) {
					sb.Append((char)reader.Read());
				}
				// Strips the leading "--"; the trailing "--" is removed only when present, since
				// input may end first.
				sb.Remove(0, 2);
				if (sb.ToString().EndsWith("--"))
					sb.Remove(sb.Length - 2, 2);

				reader.Read();		// '>'

				return new Comment(sb.ToString());
			}

			reader.Read();		// '>'

			return new MetaInfo(sb.ToString());

		}

		/// <summary>
		/// Parse characters till '<' is found or end of stream is reached.
		/// </summary>
		/// <returns></returns>
		private Element ParseText() {
			StringBuilder sb = new StringBuilder();
			while (!TagBegin && !StreamEnd) {
				sb.Append((char)reader.Read());
			}

			// tag in the text
			while (TagBegin && !StreamEnd) {
				reader.Read();
				if (TagBegin) {
					sb.Append("<");
				}
			}
			// The last '<' was consumed by the loop, so it is pushed back for the caller's tag
			// handling.
			if(!StreamEnd)
				reader.Push('<');
				
			return new Text(sb.ToString());
		}
	}
}
