// Stand-in for DevExpress WPF (DevExpress.Xpf.Grid): a data control with its columns, its view and its column menu, whose layout is the columns' properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core.Serialization;

namespace DevExpress.Xpf.Grid
{
    public class ItemsSourceChangedEventArgs : EventArgs
    {
        public ItemsSourceChangedEventArgs(object aNewItemsSource)
        {
            NewItemsSource = aNewItemsSource;
        }

        public object NewItemsSource { get; private set; }
    }

    public class CurrentItemChangedEventArgs : EventArgs
    {
        public CurrentItemChangedEventArgs(object aNewItem)
        {
            NewItem = aNewItem;
        }

        public object NewItem { get; private set; }
    }

    public class DataControlBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase),
            new PropertyMetadata(null, (d, e) => (d as DataControlBase).ItemsSourceChanged?.Invoke(d, new ItemsSourceChangedEventArgs(e.NewValue))));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => (d as DataControlBase).CurrentItemChanged?.Invoke(d, new CurrentItemChangedEventArgs(e.NewValue))));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public event EventHandler<ItemsSourceChangedEventArgs> ItemsSourceChanged;
        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;
    }

    public class BaseColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(BaseColumn));
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(BaseColumn), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.Register("VisibleIndex", typeof(int), typeof(BaseColumn), new PropertyMetadata(-1));
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(BaseColumn), new PropertyMetadata(true));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public int VisibleIndex
        {
            get { return (int)GetValue(VisibleIndexProperty); }
            set { SetValue(VisibleIndexProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
    }

    public class ColumnBase : BaseColumn
    {
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }
    }

    public class GridColumn : ColumnBase
    {
    }

    public enum GridMenuType
    {
        Column,
        Band
    }

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType aMenuType)
        {
            MenuType = aMenuType;
        }

        public GridMenuType MenuType { get; private set; }

        /// <summary>  The items that the menu shows  </summary>
        public List<BarItem> Customizations { get; } = new List<BarItem>();
    }

    /// <summary>  The view of a grid: the area that opens the column menu  </summary>
    public class DataViewBase : FrameworkElement
    {
        public DataViewBase()
        {
            ContextMenu = new ContextMenu();
        }

        public event EventHandler<GridMenuEventArgs> ShowGridMenu;

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            var lArgs = new GridMenuEventArgs(GridMenuType.Column);
            // The menu type is always Column here, whereas DevExpress also raises ShowGridMenu for
            // its other menus.
            ShowGridMenu?.Invoke(this, lArgs);
            ContextMenu.Items.Clear();
            lArgs.Customizations.ForEach(t => ContextMenu.Items.Add(t.CreateMenuItem()));
            // Marking the event handled when there are no items keeps an empty context menu from
            // opening.
            e.Handled = ContextMenu.Items.Count == 0;
            base.OnContextMenuOpening(e);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
        }
    }

    public class GridControl : DataControlBase
    {
        /// <summary>  The properties of a column that its layout holds  </summary>
        private static readonly DependencyProperty[] LayoutProperties =
        {
            ColumnBase.FieldNameProperty, BaseColumn.HeaderProperty, BaseColumn.WidthProperty, BaseColumn.VisibleIndexProperty, BaseColumn.VisibleProperty
        };

        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl));

        static GridControl()
        {
            // The template shows only the View, so here the grid draws neither rows nor columns
            // from ItemsSource, unlike DevExpress.
            var lPresenter = new FrameworkElementFactory(typeof(ContentPresenter));
            lPresenter.SetBinding(ContentPresenter.ContentProperty, new Binding("View") { RelativeSource = RelativeSource.TemplatedParent });
            TemplateProperty.OverrideMetadata(typeof(GridControl), new FrameworkPropertyMetadata(new ControlTemplate(typeof(GridControl)) { VisualTree = lPresenter }));
        }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public ColumnBase CurrentColumn { get; set; }

        /// <summary>  Writes each column's layout properties, but those that a handler of DXSerializer.AllowPropertyEvent refuses  </summary>
        public void SaveLayoutToXml(string aFile)
        {
            // Only these five column properties are written; a DevExpress layout also holds things
            // such as sorting, grouping and filters.
            new XElement("Layout", Columns.Select(c => new XElement("Column",
                LayoutProperties.Where(p => IsAllowed(c, p)).Select(p => new XAttribute(p.Name, Convert.ToString(c.GetValue(p), CultureInfo.InvariantCulture))))))
                .Save(aFile);
        }

        public void RestoreLayoutFromXml(string aFile)
        {
            var lColumns = XElement.Load(aFile).Elements("Column").ToList();
            // Saved columns are matched to Columns by position alone, whereas DevExpress
            // identifies columns by Name or FieldName.
            for (var i = 0; i < lColumns.Count && i < Columns.Count; i++)
            {
                foreach (var lProperty in LayoutProperties)
                {
                    var lValue = lColumns[i].Attribute(lProperty.Name);
                    if (lValue != null)
                        Columns[i].SetValue(lProperty, Convert.ChangeType(lValue.Value, lProperty.PropertyType, CultureInfo.InvariantCulture));
                }
            }
        }

        private static bool IsAllowed(BaseColumn aColumn, DependencyProperty aProperty)
        {
            var lArgs = new AllowPropertyEventArgs(aProperty);
            aColumn.RaiseEvent(lArgs);
            return lArgs.Allow;
        }
    }
}
