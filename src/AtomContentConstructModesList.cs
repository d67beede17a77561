using System.ComponentModel;

namespace Syndication_Studio
{
	/// <summary>
	/// Offers the content modes that AtomContentConstruct.Mode shows as the choices in a property
	/// grid.
	/// </summary>
	public class AtomContentConstructModesList: System.ComponentModel.StringConverter
	{
		private string[] _Modes = {"XML", "Escaped", "Base 64", "No mode specified"};

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_Modes);
		}

		/// <summary>
		/// Exclusive, because the Mode getter can show only these names; any other text would be
		/// stored but shown as "No mode specified".
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
