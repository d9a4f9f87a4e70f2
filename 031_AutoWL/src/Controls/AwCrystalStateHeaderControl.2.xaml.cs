/*
 * Loads the XAML-defined header content; there is no other logic.
 */
using System.Windows.Controls;

namespace AutoWL.Controls {

	public partial class AwCrystalStateHeaderControl : UserControl {

		public AwCrystalStateHeaderControl() {
			InitializeComponent();
		}

	}

}
