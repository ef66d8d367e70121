// Stand-in for DevExpress WPF (DevExpress.Xpf.Bars): the items that a grid's column menu shows.
using System;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public abstract class BarItem
    {
        /// <summary>  The entry of a context menu that shows this item  </summary>
        internal abstract Control CreateMenuItem();
    }

    public class BarItemSeparator : BarItem
    {
        internal override Control CreateMenuItem()
        {
            return new Separator();
        }
    }

    public class BarButtonItem : BarItem
    {
        public object Content { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal override Control CreateMenuItem()
        {
            var lItem = new MenuItem { Header = Content };
            // The args carry no Item here, unlike DevExpress's.
            lItem.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs());
            return lItem;
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
    }
}
