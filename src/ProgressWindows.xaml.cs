using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Threading;
using System.ComponentModel;

namespace WpfControls
{
	/// <summary>  The dialog windows with ProgressBar and buttons  </summary>
	public partial class ProgressWindows : Window
	{
		public ProgressWindows()
		{
			InitializeComponent();
		}

		/// <summary>  Cancellation Flag. Contains true, if button cancel was pressed  </summary>
		private bool cancel;
		private Action<Action<Int32>, Func<Boolean>> action;
		//  Token of cancellation
		private CancellationTokenSource tokenSource = new CancellationTokenSource();

		/// <summary>  Makes progress of ProgressBar  </summary>
		/// <param name="aProgress">Progress bar on the windows</param>
		public void UpdateProgressBar(Int32 aProgress)
		{
			progressBar.EditValue = aProgress;
			// The action runs on the UI thread, so pumping messages here lets the bar repaint and
			// the cancel button receive its click.
			DoEvents();
		}

		/// <summary>  Checks flag cancel  </summary>
		/// <returns></returns>
		private Boolean Cancel()
		{
			return cancel;
		}

		public static void DoWork(Object sender, DoWorkEventArgs e)
		{
			Application.Current.Dispatcher.Invoke((Action)delegate
			{
				ProgressWindows frm = new ProgressWindows();
				frm.action = (Action<Action<Int32>, Func<Boolean>>)e.Argument;

				//Используем ShowDialog, чтобы блокировать основную форму
				frm.ShowDialog();
			});
		}

		/// <summary>  Executes the action in dialog with ProgressBar  </summary>
		/// <param name="ActionName">Name of action</param>
		/// <param name="aAction">Action executes asynchronously</param>
		public static Boolean Execute(String ActionName, Action<Action<Int32>, Func<Boolean>> aAction)
		{
			ProgressWindows window = new ProgressWindows();
			window.label1.Content = ActionName;
			window.action = aAction;
            window.Owner = Application.Current.MainWindow;
			window.ShowDialog();
			// True only when the action ran to the end without a cancel click or an
			// ApplicationException.
			return !window.cancel;
		}

		/// <summary>  Executes all actions of message queue and goes to the next step  </summary>
		public static void DoEvents()
		{
			if (Application.Current != null)
				Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, (ThreadStart)delegate { });
		}

		/// <summary>  Performs click on the button  </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button1_Click(Object sender, RoutedEventArgs e)
		{
			cancel = true;
		}

		private bool runned = false;

		/// <summary>
		/// Activated fires each time the window regains focus; the runned flag makes the action
		/// start only on the first activation.
		/// </summary>
		private void Window_Activated(Object sender, EventArgs e)
		{
			if (!runned)
			{
				runned = true;
				// Pumps pending messages so the dialog is drawn before the action takes over the
				// UI thread.
				DoEvents();
				try
				{
					action(UpdateProgressBar, Cancel);
					Close();
				}
				catch (ApplicationException ex)
				{
					Close();
                    MessageBox.Show(ex.Message, label1.Content.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
					// Set after an error so Execute returns false for a failed action, just as for
					// a cancel.
					cancel = true;
				}
			}
		}
	}
}
