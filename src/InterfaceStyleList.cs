/*
 * Lets a property grid offer the interface styles from a fixed list of four names as a drop-down
 * of standard values, rather than a free text field.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using Compona.WindowsControls.SyntaxBox;
using Compona.Collections;
using Dart.PowerTCP.Ftp;

namespace Syndication_Studio
{
    public class InterfaceStyleList: System.ComponentModel.StringConverter
    {
        private string[] _Styles = {"Visual Studio 2005", "Office 2003", "Office 2002", "Media Player"};

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(_Styles);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true marks the list as exclusive, so only these four names are offered.
            return true;
        }
    }
}
