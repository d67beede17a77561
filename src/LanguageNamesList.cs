using System.ComponentModel;

namespace Syndication_Studio
{
	/// <summary>
	/// Offers the language names of SpecNSLangTags as the choices for a Language property in a
	/// property grid.
	/// </summary>
	public class LanguageNamesList: System.ComponentModel.StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(SpecNSLangTags.names);
		}

		/// <summary>
		/// Exclusive, because the Language setters keep only names found in the list.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
