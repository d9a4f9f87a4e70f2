// Missing own code of the plug-in, written from its use in MainUserControl.Designer.cs: a button that drops
// its context menu (Menu) below itself when pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MicrowaveSpectrometerGUI
{
    public class DropDownButton : Button
    {
        // Меню, которое открывается по нажатию кнопки
        public ContextMenuStrip Menu { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (Menu != null)
                Menu.Show(this, new Point(0, Height));
        }
    }
}
