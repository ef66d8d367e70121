/*
 * Keeps per-user layouts for DevExpress grids, and the static Handle attaches at most one handler
 * per grid. The handler finds the owning UserControl or Window and stops column headers from being
 * serialized. It then saves the grid's current layout as the default file, restores the user file
 * if present, and adds Save layout and Restore default items to column and band menus. Files live
 * under the shared application-data folder, grouped by owner type and named by the view's Name.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Grid;

namespace WpfControls
{
    /// <summary>
    /// Класс обслуживающий layout всех grid-ов, в том числе: 
    /// 1. Хранение нескольких настроек для одного grid-а (с различным способом группировки).
    /// 2. Добавление стандартных действий для всех grid-ов (сохранить layout и вернуться к стандартному).
    /// </summary>
    public class GridLayoutHandler : IDisposable
    {
        /// <summary>
        /// Created once per handler and added to every column or band menu that opens; the save and
        /// restore items call back into this handler.
        /// </summary>
        List<BarItem> AdditionalActions { get; set; } = new List<BarItem>();
        public GridLayoutHandler(GridControl aGrid)
        {
            grid = aGrid;
            AdditionalActions.Add(new BarItemSeparator());
            AdditionalActions.Add(new BarButtonItem() { Content = Properties.Resources.SaveLayout });
            (AdditionalActions.Last() as BarButtonItem).ItemClick += LSaveLayout_ItemClick;
            AdditionalActions.Add(new BarButtonItem() { Content = Properties.Resources.RestoreDefaultLayout });
            (AdditionalActions.Last() as BarButtonItem).ItemClick += LRestoreDefault_ItemClick;
        }

        GridControl grid;
        DependencyObject owner;

        #region Fields / Свойства
        public string PathToLayouts
        {
            get
            {
                return string.Format(@"{0}\GridLayouts\{1}", BugTracker.GetUserAppDataPath(), owner.GetType().Name);
            }
        }

        public string UserLayout
        {
            get { return string.Format(@"{0}\{1}.xml", PathToLayouts, grid.View.Name); }
        }

        public string DefaultLayout
        {
            get { return string.Format(@"{0}\{1}_default.xml", PathToLayouts, grid.View.Name); }
        }
        #endregion Fields

        // Возвращает успешен ли выполненный хендлинг.
        private bool Handle()
        {
            // The search starts at the grid's direct parent and stops at the first UserControl or
            // Window. For example, a grid in a panel inside a UserControl gets that UserControl.
            owner = grid.Parent;
            while (owner != null)
            {
                if (owner is UserControl || owner is Window)
                    break;
                owner = LogicalTreeHelper.GetParent(owner);
            }

            if (owner != null)
            {
                foreach (GridColumn lColumn in grid.Columns)
                    lColumn.AddHandler(DXSerializer.AllowPropertyEvent, new AllowPropertyEventHandler(AllowPropertyHandler));

                if (!Directory.Exists(PathToLayouts))
                    Directory.CreateDirectory(PathToLayouts);

                // The default file is rewritten on each successful Handle, and a failure to write
                // it is ignored. It must be written before the user file is restored, or the
                // default would hold the user's layout.
                try { grid.SaveLayoutToXml(DefaultLayout); }
                catch { }
                if (File.Exists(UserLayout))
                    grid.RestoreLayoutFromXml(UserLayout);

                grid.View.ShowGridMenu += View_ShowGridMenu;
            }
            return owner != null;
        }

        /// <summary>
        /// Обработчик открытия контекстного меню grid-а.
        /// </summary>
        private void View_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Other menu types get no extra items.
            if (e.MenuType == GridMenuType.Band || e.MenuType == GridMenuType.Column)
                AdditionalActions.ForEach(t => e.Customizations.Add(t));
        }

        /// <summary>
        /// Для всех колонок делает так, чтобы не запоминалась их заголовок, иначе он не соответсвует дефолтному и не переключается.
        /// </summary>
        private void AllowPropertyHandler(object sender, AllowPropertyEventArgs e)
        {
            if (e.DependencyProperty == BaseColumn.HeaderProperty)
                e.Allow = false;
            else
                e.Allow = true;
        }

        private void LRestoreDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            grid.RestoreLayoutFromXml(DefaultLayout);
            // Deleting the user file keeps the next Handle from restoring the old layout over the
            // default.
            if (File.Exists(UserLayout))
                File.Delete(UserLayout);
        }

        private void LSaveLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            grid.SaveLayoutToXml(UserLayout);
        }

        #region Static
        private static ConditionalWeakTable<GridControl, GridLayoutHandler> handled = new ConditionalWeakTable<GridControl, GridLayoutHandler>();

        /// <summary>
        /// A failed attempt leaves nothing in the weak table, so the same grid can be handled again
        /// later, for example once it has an owner.
        /// </summary>
        public static void Handle(GridControl aProcessedObject)
        {
            if (!handled.TryGetValue(aProcessedObject, out _))
            {
                GridLayoutHandler lNew = new GridLayoutHandler(aProcessedObject);
                if (lNew.Handle())
                    handled.Add(aProcessedObject, lNew);
                else
                    lNew.Dispose();
            }
        }
        #endregion

        public void Dispose()
        {
            grid = null;
            owner = null;
        }
    }
}
