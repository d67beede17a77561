using System.Collections;
using System.Windows.Forms;

namespace Syndication_Studio.Resources.Generic
{
	internal class DsBrowseForFolder
	{

		internal static Hashtable objectItems;
		internal static Hashtable stringItems;
		internal static Hashtable imageItems;
	}
}
