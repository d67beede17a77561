using System.ComponentModel;

namespace Syndication_Studio
{
	/// <summary>
	/// Suggests the link relationships of the Atom 0.3 specification for
	/// AtomLinkConstruct.Relationship in a property grid.
	/// </summary>
	public class LinkRelValuesList: System.ComponentModel.StringConverter
	{
		private string[] _Rels = {"alternate", "start", "next", "prev", "service.edit", "service.post", "service.feed"};

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_Rels);
		}

		/// <summary>
		/// Not exclusive: rel is free text, and the list only offers suggestions.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
