/*
 * Shows crystal states split into groups by each crystal's GroupIndex. Whenever the restricted
 * DataContext changes, the item list is rebuilt as one ObservableCollection per group, or cleared
 * when the value is null.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AutoWL.Helpers;

namespace AutoWL.Controls
{
    public partial class AwCrystalStateCollectionControl : UserControl
    {
        private DataContextRestriction<AwCrystalStateContextCollection> _dataContextRestriction;

        public AwCrystalStateCollectionControl()
        {
            _dataContextRestriction = new DataContextRestriction<AwCrystalStateContextCollection>(this);
            _dataContextRestriction.ValueChanged += new DependencyPropertyChangedEventHandler(_dataContextRestriction_ValueChanged);

            InitializeComponent();
        }

        private void _dataContextRestriction_ValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var states = (AwCrystalStateContextCollection)e.NewValue;

            if (states == null)
            {
                this.CrystalItemsControl.ItemsSource = null;
            }
            else
            {
                // GroupBy keeps groups in order of first appearance and items in source order, so
                // group indices 0,0,1,0 give [first, second, fourth] and [third]. The query is
                // deferred, so new groups are built each time it is enumerated.
                this.CrystalItemsControl.ItemsSource =
                    from item in states
                    group item by item.Crystal.GroupIndex into groups
                    select new ObservableCollection<AwCrystalStateContext>(groups);
            }
        }
    }
}
