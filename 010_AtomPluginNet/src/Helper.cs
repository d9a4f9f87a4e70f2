/*
 * Sets the protected DoubleBuffered property to true on a control and on its direct children whose
 * exact type is one of seven layout, container or grid controls, and does nothing in a remote
 * terminal session.
 */
using System.Windows.Forms ;
using System.Reflection ;

namespace AtomPluginNet {
    public class Helper {
        public static void FixControlFlickeringRecursively(Control main_control)
        {
            if ( SystemInformation.TerminalServerSession )
            {
                return;
            }
            // DoubleBuffered is non-public on Control, so it is reached through reflection, and
            // this one PropertyInfo is reused for every child.
            PropertyInfo pi = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue       (main_control, true, null);
            // Only the immediate Controls collection is walked, so nested children are left
            // unchanged.
            foreach ( Control c in main_control.Controls )
            {
                // Exact type equality is used, so subclasses of these controls are skipped.
                if ( c.GetType() == typeof(TableLayoutPanel) ||
                     c.GetType() == typeof(FlowLayoutPanel ) ||
                     c.GetType() == typeof(Panel          ) ||
                     c.GetType() == typeof(GroupBox       ) ||
                     c.GetType() == typeof(SplitContainer ) ||
                     c.GetType() == typeof(DataGridView   ) ||
                     c.GetType() == typeof(TabControl     )
                   )
                {
                    pi.SetValue(c, true, null);
                }
            }
        }

    }
}
