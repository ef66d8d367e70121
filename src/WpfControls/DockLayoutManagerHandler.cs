/*
 * Persists the layout of DevExpress DockLayoutManager controls per user. The static Handle
 * attaches at most one handler per control through a weak table. That handler finds the owning
 * UserControl or window, restores a saved XML layout if one exists, and saves the layout again
 * when the window closes. File paths are built from the shared application-data folder, the
 * owner's type name and the control's Name.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;

namespace WpfControls
{
    /// <summary>
    /// Класс обслуживающий layout всех DockLayoutManager.
    /// </summary>
    public class DockLayoutManagerHandler
    {
        public DockLayoutManagerHandler(DockLayoutManager aTargetControl)
        {
            TargetControl = aTargetControl;
        }

        DependencyObject owner;
        internal DockLayoutManager TargetControl { get; private set; }

        #region Fields / Свойства
        public string PathToLayouts
        {
            get
            {
                // Needs owner, which Handle sets; an owner of type MainView gives <app
                // data>\DockLayoutManagers\MainView.
                return string.Format(@"{0}\DockLayoutManagers\{1}", BugTracker.GetUserAppDataPath(), owner.GetType().Name);
            }
        }

        public string UserLayout
        {
            // Controls with the same Name under the same owner type share one file.
            get { return string.Format(@"{0}\{1}.xml", PathToLayouts, TargetControl.Name); }
        }
        #endregion Fields

        #region Auxiliary
        private ParentType GetParent<ParentType>() where ParentType : DependencyObject
        {
            DependencyObject retValue = TargetControl.Parent;
            while (retValue != null && (retValue as ParentType) == null)
            {
                retValue = LogicalTreeHelper.GetParent(retValue);
            }
            return retValue as ParentType;
        }
        #endregion Auxiliary

        // Возвращает успешен ли выполненный хендлинг.
        private bool Handle()
        {
            // Falls back to the window only when no UserControl ancestor exists, so owner is null
            // only when the control has neither; in that case no Closing handler is attached
            // either.
            owner = this.GetParent<UserControl>();
            var lWindow = Window.GetWindow(TargetControl);
            if (owner == null)
                owner = lWindow;
            if (lWindow != null)
                lWindow.Closing += Window_Closing;

            if (owner != null)
            {
                if (!Directory.Exists(PathToLayouts))
                    Directory.CreateDirectory(PathToLayouts);

                if (File.Exists(UserLayout))
                    TargetControl.RestoreLayoutFromXml(UserLayout);
            }
            return owner != null;
        }

        /// <summary>
        /// Обработчик закрытия окна.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TargetControl.SaveLayoutToXml(UserLayout);
        }

        #region Static
        private static ConditionalWeakTable<DockLayoutManager, DockLayoutManagerHandler> handled = new ConditionalWeakTable<DockLayoutManager, DockLayoutManagerHandler>();

        public static void Handle(DockLayoutManager aTargetControl)
        {
            // The ConditionalWeakTable does not keep the control alive. A failed attempt is not
            // stored, so a later call, for example after the control joins a window, can try
            // again.
            if (!handled.TryGetValue(aTargetControl, out _))
            {
                DockLayoutManagerHandler lNew = new DockLayoutManagerHandler(aTargetControl);
                if (lNew.Handle())
                    handled.Add(aTargetControl, lNew);
                else
                    lNew.Dispose();
            }
        }
        #endregion

        public void Dispose()
        {
            TargetControl = null;
            owner = null;
        }
    }
}
