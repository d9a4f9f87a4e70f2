/*
 * Lists crystal states in groups: whenever the restricted data context changes, the items source
 * is rebuilt as one ObservableCollection per Crystal.GroupIndex, with groups in order of first
 * appearance.
 */
using AutoWL.Helpers;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace AutoWL.Controls {
	public partial class AwCrystalStateCollectionControl : UserControl {

		private DataContextRestriction<AwCrystalStateContextCollection> _dataContextRestriction;

		public AwCrystalStateCollectionControl() {

			_dataContextRestriction = new DataContextRestriction<AwCrystalStateContextCollection>(this);
			_dataContextRestriction.ValueChanged += _dataContextRestriction_ValueChanged;

			InitializeComponent();

		}

		private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e) {

			var states = (AwCrystalStateContextCollection)e.NewValue;

			// A null collection empties the list instead of grouping.
			if(states == null) {
				CrystalItemsControl.ItemsSource = null;
				return;
			}

			CrystalItemsControl.ItemsSource = states.GroupBy(
				item => item.Crystal.GroupIndex,
				(key, group) => new ObservableCollection<AwCrystalStateContext>(group)
			);

		}

	}

}
