using System;
using System.Linq;
using System.Text;
using System.Collections.Specialized;

namespace Translator.Html {
	/// <summary>
	/// Html Document class, represents the entire HTML document.
	/// </summary>
	class Document : Element {

		/// <summary>
		/// Constructs Document element.
		/// </summary>
		public Document() : base("#DOCUMENT") { }

		/// <summary>
		/// Document does not have attributes
		/// </summary>
		public override StringDictionary Attributes {
			get {
				// The document root has no tag of its own, so attribute access throws instead of
				// returning an empty dictionary.
				throw new NotSupportedException("Document element does not have attributes");
			}
		}

		/// <summary>
		/// Name of the Document element is "#DOCUMENT" and readonly.
		/// </summary>
		public override string Name {
			get {
				return base.Name;
			}
			set {
				// The name is fixed so parser logic keyed on element names never mistakes the root
				// for a tag.
				throw new NotSupportedException("Name of Document element cannot be set");
			}
		}

		/// <summary>
		/// Returns the entire HTML document from node tree.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// The root adds no markup of its own; output is only the concatenation of its
			// children.
			StringBuilder sb = new StringBuilder();
			foreach (Element child in Children) {
				sb.Append(child.ToString());
			}

			return sb.ToString();
		}
	}
}
