/*
 * Header placed above crystal state rows; its code only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls
{
    /// <summary>
    /// Interaction logic for AwCrystalStateHeaderControl.xaml
    /// </summary>
    public partial class AwCrystalStateHeaderControl : UserControl
    {
        public AwCrystalStateHeaderControl()
        {
            InitializeComponent();
        }
    }
}
