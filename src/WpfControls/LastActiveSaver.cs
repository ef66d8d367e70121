/*
 * Remembers, per entity type, the Id of the current row of a grid bound to CustomEFObject items,
 * and reselects it when data is bound again. When a suitable items source arrives, the saved Id
 * for its element type is looked up in user settings and selected. From then on, each change of
 * current item writes the new Id back and saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Grid;
using EFCore;

namespace WpfControls
{
    /// <summary>
    /// Сохраняет активный элемент для grid-а при завершении работы.
    /// </summary>
    public class LastActiveSaver
    {
        public LastActiveSaver(GridControl aGridControl)
        {
            GridControl = aGridControl;
            GridControl.ItemsSourceChanged += GridControl_ItemsSourceChanged;
            GridControl.CurrentItemChanged += GridControl_CurrentItemChanged;
        }

        bool handleSelected = false;

        #region Events /Обработчики событий
        private void GridControl_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // Changes are ignored until a CustomEFObject source has been bound. SetSelected runs
            // before handleSelected is set, so on the first binding its fallback choice does not
            // overwrite the saved Id.
            if (!handleSelected)
                return;
            if (e.NewItem is CustomEFObject)
            {
                if (Properties.Settings.Default.LastActiveSaver == null)
                    Properties.Settings.Default.LastActiveSaver = new List<LASElement>();
                // The key is the runtime type name of the item, e.g. an Order row is stored under
                // "Order", and one entry per key is reused.
                LASElement lValue = Properties.Settings.Default.LastActiveSaver.FirstOrDefault(t => t.Key == e.NewItem.GetType().Name);
                if (lValue == null)
                {
                    lValue = new LASElement() { Key = e.NewItem.GetType().Name };
                    Properties.Settings.Default.LastActiveSaver.Add(lValue);
                }
                lValue.Id = (e.NewItem as CustomEFObject).Id;
                Properties.Settings.Default.Save();
            }
        }
        #endregion Events
        /// <summary>
        /// Grid control, для которого осуществляется сохранение активного вида
        /// </summary>
        protected GridControl GridControl { get; private set; }

        #region Events
        /// <summary>
        /// Обработчик события установки данных для Grid-а.
        /// </summary>
        private void GridControl_ItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
        {
            if (e.NewItemsSource is IEnumerable<CustomEFObject>)
            {
                // With no saved entry lId stays -1; if no item has that Id, SetSelected falls back
                // to the first item.
                long lId = -1;
                // Takes the element type from the first generic IEnumerable<> interface of the
                // source's runtime type, so List<Order> gives "Order".
                string lTypeName = e.NewItemsSource.GetType().GetInterfaces().First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0].Name;
                if (Properties.Settings.Default.LastActiveSaver != null)
                {
                    LASElement lValue = Properties.Settings.Default.LastActiveSaver.FirstOrDefault(t => t.Key == lTypeName);
                    if (lValue != null)
                        lId = lValue.Id;
                }
                SetSelected(lId);
                handleSelected = true;
            }
            else // Внутренняя очистка сэт-а не триггерит событие
                handleSelected = false;
        }
        #endregion Events
        protected virtual void SetSelected(long aId)
        {
            CustomEFObject lValue = (GridControl.ItemsSource as IEnumerable<CustomEFObject>).FirstOrDefault(t => t.Id == aId);
            // An empty source leaves CurrentItem null.
            if (lValue == null)
                lValue = (GridControl.ItemsSource as IEnumerable<CustomEFObject>).FirstOrDefault();
            GridControl.CurrentItem = lValue;
        }
    }

    /// <summary>
    /// Для сохранения в файл настроек.
    /// </summary>
    [Serializable]
    public class LASElement
    {
        public LASElement()
        {
        }
        /// <summary>
        /// Key holds the type name and Id holds the Id of the last current item of that type.
        /// </summary>
        public string Key { get; set; }
        public long Id { get; set; }
    }
}
