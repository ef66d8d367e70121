/*
 * Shows arbitrary content in a modal DevExpress window, with an optional check on confirm and an
 * optional action on cancel, and returns whether the user confirmed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    /// <summary>
    /// Логика взаимодействия для ContentDialog.xaml
    /// </summary>
    public partial class ContentDialog : DevExpress.Xpf.Core.DXWindow
    {
        public ContentDialog()
        {
            InitializeComponent();
        }

        private Func<bool> okAction;

        public static bool Execute(object aContent, string aTitle, Func<bool> aOkAction = null, Action aCancelAction = null)
        {
            ContentDialog lDialog = new ContentDialog();
            lDialog.Title = aTitle;
            lDialog.okAction = aOkAction;
            lDialog.contentControl.Content = aContent;
            // Owner is the active window, else the main window; with neither, Topmost keeps the
            // dialog from opening behind other windows.
            lDialog.Owner = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
            if (lDialog.Owner == null)
                lDialog.Owner = Application.Current.MainWindow;
            if (lDialog.Owner == null)
                lDialog.Topmost = true;
            bool lRet = lDialog.ShowDialog() == true;
            if (!lRet && aCancelAction != null)
                aCancelAction();
            return lRet;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // When okAction returns false the dialog stays open, so the callback can reject the
            // input.
            if (okAction == null || okAction())
                DialogResult = true;
        }
    }
}
