/*
 * Visitor-pattern contracts: an IAcceptor takes an IVisitor, whose Visit method receives an
 * Element.
 */
namespace Translator.Html.Visitor {
	interface IVisitor {
		void Visit(Element e);
	}

	interface IAcceptor {
		void Accept(IVisitor visitor);
	}
}
