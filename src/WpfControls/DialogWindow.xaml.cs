/*
 * Shows content in a modal window with a row of buttons generated from a WPF MessageBoxButton
 * value, and returns true only when OK or Yes was pressed. MessageBoxLocaliser supplies the button
 * captions from the library's resources.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm;

namespace WpfControls
{
    /// <summary>
    /// Логика взаимодействия для DialogWindow.xaml
    /// </summary>
    public partial class DialogWindow : Window
    {
        public DialogWindow()
        {
            InitializeComponent();
        }

        public static bool Execute(object content, MessageBoxButton button, string settings = null, object dataContext = null)
        {
            var wnd = new DialogWindow();
            wnd.DataContext = dataContext;
            // Нутра кода печально взаимодействует с загрузкой и сохранением положения окна по размерам контента.
            if (!string.IsNullOrEmpty(settings))
                WindowLayoutHandler.Handle(wnd, settings);
            wnd.contentControl.Content = content;
            // The WPF enum is cast to the DevExpress MessageButton, and the localiser turns each
            // resulting MessageResult into a caption.
            wnd.buttons.ItemsSource = UICommand.GenerateFromMessageButton((MessageButton)button, new MessageBoxLocaliser());
            // A null result, when the window closes without DialogResult being set, counts as
            // false.
            return wnd.ShowDialog().GetValueOrDefault();
        }

        private void SimpleButton_Click(object sender, RoutedEventArgs e)
        {
            // Each generated button's DataContext is its UICommand; only OK and Yes set
            // DialogResult to true, and other buttons leave it unset here.
            if ((sender as Button).DataContext is UICommand)
            {
                if (
                        Equals(((sender as Button).DataContext as UICommand).Id, MessageResult.OK)
                        || Equals(((sender as Button).DataContext as UICommand).Id, MessageResult.Yes)
                    )
                    DialogResult = true;
            }
        }
    }

    public class MessageBoxLocaliser : IMessageButtonLocalizer
    {
        public string Localize(MessageResult button)
        {
            switch (button)
            {
                case MessageResult.OK:
                    return Properties.Resources.Ok;
                case MessageResult.Cancel:
                    return Properties.Resources.Cancel;
                case MessageResult.No:
                    return Properties.Resources.No;
                case MessageResult.Yes:
                    return Properties.Resources.Yes;
                default:
                    // Any other result falls back to its enum name.
                    return button.ToString();
            }
        }
    }
}
