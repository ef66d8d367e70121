/*
 * Shows undoable modifications as a list where hovering an item selects it with every item before
 * it, and a click undoes that many modifications through the data context's ModificationsStack.
 * The list is bound only while the control is visible and is cleared when the control is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfControls
{
    /// <summary>
    /// Интеракция с ucUndo.xaml
    /// </summary>
    public partial class ucUndo
    {
        public ucUndo()
        {
            InitializeComponent();
        }

        private void ListBoxItem_MouseEnter(object sender, MouseEventArgs e)
        {
            // Makes the selection the prefix up to the hovered item: hovering index 2 trims or
            // extends the selection to items 0, 1 and 2, adding each next item by the current
            // selection count.
            var lCurrentModification = lbModifications.Items.IndexOf((sender as ListBoxItem).Content);
            while (lbModifications.SelectedItems.Count > lCurrentModification+1)
            {
                lbModifications.SelectedItems.Remove(lbModifications.SelectedItems[lbModifications.SelectedItems.Count-1]);
            }
            while (lbModifications.SelectedItems.Count < lCurrentModification + 1)
            {
                lbModifications.SelectedItems.Add(lbModifications.Items[lbModifications.SelectedItems.Count]);
            }

        }

        private void lbModifications_MouseLeave(object sender, MouseEventArgs e)
        {
            lbModifications.SelectedItems.Clear();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as EFCore.ModificationsStack).Undo(lbModifications.SelectedItems.Count);
            e.Handled = true;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Binding only while visible lets the list pick up the stack's current modifications
            // each time the control is shown.
            if (object.Equals(e.NewValue, true))
            {
                lbModifications.ItemsSource = (this.DataContext as EFCore.ModificationsStack).Modifications;
            }
            else
            {
                lbModifications.ItemsSource = null;
            }
        }
    }
}
