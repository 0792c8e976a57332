using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// A check box on a tool strip; its text is the item's Text.
    /// </summary>
    public class CheckBoxToolStripItem : ToolStripControlHost
    {
        public CheckBoxToolStripItem() : base(new CheckBox())
        {
            cb.BackColor = Color.Transparent;
        }

        public CheckBox cb { get { return (CheckBox)Control; } }

        public bool Stikliran { get { return cb.Checked; } set { cb.Checked = value; } }

        public ContentAlignment TextAllign { get { return cb.TextAlign; } set { cb.TextAlign = value; } }
    }
}
