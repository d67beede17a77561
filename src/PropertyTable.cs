/*
 * Keeps property values in one hashtable keyed by property name, which both the string indexer and
 * the bag's get and set value events read and write, so either path sees the other's changes.
 */
namespace Syndication_Studio
{
	/// <summary>
	/// Summary description for PropertyTable.
	/// </summary>
	public class PropertyTable : PropertyBag
	{
		private System.Collections.Hashtable propValues; 
	
		public PropertyTable()
		{
			propValues = new System.Collections.Hashtable(); 
		}

		public object this[string key] 
		{ 
			get
			{ 
				return propValues[key]; 
			} 
			set 
			{ 
				propValues[key] = value; 
			} 
		} 
		
		protected override void OnGetValue(PropertySpecEventArgs e) 
		{ 
			// A name never set yields null, since Hashtable returns null for a missing key.
			e.Value = propValues[e.Property.Name]; 
			base.OnGetValue(e); 
		} 
		
		protected override void OnSetValue(PropertySpecEventArgs e) 
		{ 
			propValues[e.Property.Name] = e.Value; 
			base.OnSetValue(e); 
		} 
	}
}
