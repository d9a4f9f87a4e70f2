// Written from its callers (MainUserControl.InitializeComponent.cs / InitializeComponentPart2.cs: the probe import button): a button that opens
// its Menu under itself when pressed.
using System.Drawing;
using System.Windows.Forms;

namespace ICPSpectrometerGUI
{
    public class DropDownButton : Button
    {
        public ContextMenuStrip Menu { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (Menu != null)
                Menu.Show(this, new Point(0, Height));
        }
    }
}
