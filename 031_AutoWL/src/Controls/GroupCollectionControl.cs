/*
 * Edits the ordered crystal group collection held in the data context. The user can append a
 * group, delete the selected groups after confirming, or move the selected groups up or down by
 * one place. Each edit changes the collection directly and then calls Refresh. Refresh makes the
 * list re-read its items and recomputes which move buttons are enabled. Every edit throws
 * InvalidOperationException when there is no collection. The selection handler also throws when
 * items are selected but there is no collection.
 */
namespace AutoWL.Controls
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Cultures;
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Interaction logic for GroupCollectionControl.xaml
    /// </summary>
    public partial class GroupCollectionControl : UserControl
    {
        // 
        // Properties
        //

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(GroupCollectionControl),
            new UIPropertyMetadata(ControlMode.View));
        /// <summary>
        /// Defaults to ControlMode.View; no change callback is registered here.
        /// </summary>
        public ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        // 
        // Fields
        //

        private Helpers.DataContextRestriction<CrystalGroupCollectionInfo> _dataContextRestriction;

        // 
        // Ctor
        //

        public GroupCollectionControl()
        {
            _dataContextRestriction = new Helpers.DataContextRestriction<CrystalGroupCollectionInfo>(this);

            InitializeComponent();

            // At construction nothing is selected yet, so this only disables both move buttons and
            // does not need a collection.
            Refresh();
        }

        private void Refresh()
        {
            // Forces the list to read the collection again after edits made here.
            this.GroupsListBox.Items.Refresh();
            // The handler ignores its arguments, so passing nulls only recomputes the enabled
            // state of the buttons.
            GroupsListBox_SelectionChanged(null, null);
        }

        private void AddGroupButton_Click(object sender, RoutedEventArgs e)
        {
            // The value is cast to Collection<CrystalGroupInfo>, so a data context of any other
            // type fails with an invalid cast rather than the null check.
            var groupCollection = (Collection<CrystalGroupInfo>)_dataContextRestriction.Value;
            if (groupCollection == null)
            {
                throw new System.InvalidOperationException();
            }

            // New groups are appended at the end.
            groupCollection.Add(new CrystalGroupInfo());

            Refresh();
        }

        private void DeleteSelectedGroupsButton_Click(object sender, RoutedEventArgs e)
        {
            var groupCollection = _dataContextRestriction.Value;
            if (groupCollection == null)
            {
                throw new System.InvalidOperationException();
            }

            if (MessageBox.Show(Cultures.Resources.MessageBox_DeleteCrystalGroups_Text, Cultures.Resources.MessageBox_DeleteCrystalGroups_Caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                IList selected = this.GroupsListBox.SelectedItems;
                // Walks from the last selected item to the first. This keeps the remaining indices
                // valid even if the selection shrinks as items leave the collection.
                int index = selected.Count;
                while (--index >= 0)
                {
                    groupCollection.Remove((CrystalGroupInfo)selected[index]);
                }

                Refresh();
            }
        }

        private void MoveSelectedUpButton_Click(object sender, RoutedEventArgs e)
        {
            MoveSelectedGroups(-1);
        }

        private void MoveSelectedDownButton_Click(object sender, RoutedEventArgs e)
        {
            MoveSelectedGroups(1);
        }

        /// <summary>
        /// step is -1 or +1. A first pass computes every target index and throws if any would leave
        /// the range, before anything is swapped, so a failed move changes nothing. Each item is
        /// then swapped with its neighbour, working from the edge it moves towards. Example with A
        /// B C D and B, C selected: for -1, swap 1 with 0 and then 2 with 1, giving B C A D. For
        /// +1, swap 2 with 3 and then 1 with 2, giving A D B C.
        /// </summary>
        private void MoveSelectedGroups(int step)
        {
            CrystalGroupCollectionInfo groupCollection = _dataContextRestriction.Value;
            if (groupCollection == null)
            {
                throw new System.InvalidOperationException();
            }

            IList selected = this.GroupsListBox.SelectedItems;
            int collectionCount = groupCollection.Count;
            int selectedCount = selected.Count;
            int oldIndex;
            int newIndex;
            CrystalGroupInfo item;

            int[] oldIndices = new int[selected.Count];
            int[] newIndices = new int[selected.Count];
            for (int i = 0; i < selectedCount; i++)
            {
                item = (CrystalGroupInfo)selected[i];
                oldIndex = groupCollection.IndexOf(item);
                newIndex = oldIndex + step;

                // This case cannot arise from the buttons, which are disabled whenever the first
                // or last group is selected.
                if (0 > newIndex || newIndex >= collectionCount)
                {
                    throw new System.InvalidOperationException();
                }

                oldIndices[i] = oldIndex;
                newIndices[i] = newIndex;
            }
            // Sorts the new indices along with their old ones, so each pair stays matched.
            System.Array.Sort(oldIndices, newIndices);
            // When moving down, the highest index must move first. Otherwise a selected item would
            // swap with the selected item just below it and the block would not move.
            if (step > 0)
            {
                System.Array.Reverse(oldIndices);
                System.Array.Reverse(newIndices);
            }
            for (int i = 0; i < selectedCount; i++)
            {
                oldIndex = oldIndices[i];
                newIndex = newIndices[i];

                item = groupCollection[oldIndex];
                groupCollection[oldIndex] = groupCollection[newIndex];
                groupCollection[newIndex] = item;
            }

            Refresh();
        }

        /// <summary>
        /// The up button is disabled when the first group is selected, and the down button when the
        /// last group is. For example, with A B C, selecting B enables both buttons, while
        /// selecting A and C disables both.
        /// </summary>
        private void GroupsListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            IList selectedItems = this.GroupsListBox.SelectedItems;
            if (selectedItems.Count <= 0)
            {
                this.MoveSelectedGroupsUpButton.IsEnabled = false;
                this.MoveSelectedGroupsDownButton.IsEnabled = false;
            }
            else
            {
                CrystalGroupCollectionInfo groupCollection = _dataContextRestriction.Value;
                if (groupCollection == null)
                {
                    throw new System.InvalidOperationException();
                }

                // The selection is non-empty here, and First and Last throw only if the collection
                // itself is empty.
                CrystalGroupInfo first = groupCollection.First();
                CrystalGroupInfo last = groupCollection.Last();
                bool hasFirst = false;
                bool hasLast = false;
                foreach (CrystalGroupInfo item in selectedItems)
                {
                    if (!hasFirst && first == item) { hasFirst = true; }
                    if (!hasLast && last == item) { hasLast = true; }
                }
                this.MoveSelectedGroupsUpButton.IsEnabled = !hasFirst;
                this.MoveSelectedGroupsDownButton.IsEnabled = !hasLast;
            }
        }
    }
}
