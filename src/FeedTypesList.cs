using System.ComponentModel;

namespace Syndication_Studio
{
	/// <summary>
	/// Offers the feed format names that OPMLOutline.Format understands as the choices in a
	/// property grid.
	/// </summary>
	public class FeedTypesList: System.ComponentModel.StringConverter
	{
		private string[] _Types = {"Atom", "RSS 1", "RSS 2", "RSS (Non-specific version)", "No format specified"};

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_Types);
		}

		/// <summary>
		/// Exclusive, because the Format setter clears any name that is not in the list.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
