// Stand-in for the AutoCAD host's Attach Underlay dialog, its controls named as the host names them.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class AttachUnderlayDialog : Form
    {
        public AttachUnderlayDialog()
        {
            Name = "AttachUnderlayDialog";
            Text = "Attach Underlay";

            Panel panelNameAndBrowse = new Panel { Name = "panelNameandBrowse", Dock = DockStyle.Top, Height = 40 };
            panelNameAndBrowse.Controls.Add(new Button { Name = "buttonBrowse", Text = "Browse...", Left = 10, Top = 8 });

            GroupBox groupBoxPathType = new GroupBox { Name = "groupBoxPathType", Text = "Path type", Left = 10, Top = 8, Height = 60 };
            groupBoxPathType.Controls.Add(new ComboBox { Name = "comboBoxPathType", Left = 10, Top = 24 });

            Panel panelInsertionInfo = new Panel { Name = "panelInsertionInfo", Dock = DockStyle.Fill };
            panelInsertionInfo.Controls.Add(groupBoxPathType);

            Controls.Add(panelInsertionInfo);
            Controls.Add(panelNameAndBrowse);
        }
    }
}
