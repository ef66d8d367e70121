/*
 * Runs a SqlCommand asynchronously behind a modal progress window and then reports the outcome.
 * Execute wires the connection's InfoMessage event to the window and shows it. Once the window is
 * visible the command starts, and each server message raises Progress and records its text or a
 * first error. The completion callback closes the dialog from the UI thread, after which Execute
 * detaches the handler and either throws the recorded error or shows the last message.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MS_SQL_Tools
{
    /// <summary>
    /// Interaction logic for wAsyncExecute.xaml
    /// </summary>
    public partial class wAsyncExecute : Window, INotifyPropertyChanged
    {
        public wAsyncExecute()
        {
            InitializeComponent();
        }

        SqlCommand command;
        string MBText;
        MessageBoxImage MBImage = MessageBoxImage.Asterisk;
        Exception error;

        public int Progress { get; set; }

        public static void Execute(string aActionName, SqlCommand aCommand)
        {
            wAsyncExecute lForm = new wAsyncExecute();
            lForm.command = aCommand;
            lForm.label1.Content = aActionName;

            aCommand.Connection.InfoMessage += lForm.SqlInfoMessage;
            // With this flag set, low-severity server errors arrive through InfoMessage instead of
            // aborting the command with an exception, so SqlInfoMessage sees them.
            aCommand.Connection.FireInfoMessageEventOnUserErrors = true;
            lForm.ShowDialog();
            aCommand.Connection.InfoMessage -= lForm.SqlInfoMessage;
            // A recorded error is thrown only while Progress is below 100; each message adds 10,
            // so after ten or more messages Progress is 100 and the message box is shown instead.
            if (lForm.error != null && lForm.Progress < 100)
                throw lForm.error;
            MessageBox.Show(Application.Current.MainWindow,
                lForm.MBText,
                Application.ResourceAssembly.GetName().Name,
                MessageBoxButton.OK, lForm.MBImage);
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Starting the command here, after the dialog is shown, lets the callback set
            // DialogResult; setting it before ShowDialog runs would throw.
            if (e.NewValue.Equals(true))
            {
                command.BeginExecuteNonQuery(AsyncCommandCompletionCallback, null);
            }
        }

        private void AsyncCommandCompletionCallback(IAsyncResult result)
        {
            try
            {
                command.EndExecuteNonQuery(result);
            }
            catch (SqlException lex)
            {
                error = lex;
            }

            Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.DialogResult = true;
                }));
        }

        void SqlInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            if (Progress < 100)
            {
                Progress += 10;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Progress"));
            }
            // Only the first error is kept, while MBText below is overwritten so the last message
            // is the one shown.
            if (e.Errors.Cast<SqlError>().FirstOrDefault() != null && error == null)
                error = new ApplicationException(e.Errors.Cast<SqlError>().FirstOrDefault().Message);
            MBText = e.Message;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            command.Cancel();
        }
    }
}
