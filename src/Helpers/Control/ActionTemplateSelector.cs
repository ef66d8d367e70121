/*
 * Picks the view for each action by looking up a resource keyed by the item's type name, such as
 * CreateNew, falling back to DefaultView.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public class ActionTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var lResult = item == null ? null : (container as FrameworkElement).TryFindResource(item.GetType().Name) as DataTemplate;
            return lResult ?? ((container as FrameworkElement).TryFindResource("DefaultView") as DataTemplate);
        }
    }
}
