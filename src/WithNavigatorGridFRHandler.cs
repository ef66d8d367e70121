using DevExpress.Xpf.Grid;
using EFCore;
using System.Windows;

namespace WpfControls
{
	/// <summary>  RMK-333  </summary>
	public class WithNavigatorGridFRHandler : IUIHandler
	{
		/// <summary>  Grid with navigator  </summary>
		private GridControl navigator;
		/// <summary>  Selected row in the grid  </summary>
		private object selectedRow = null;
		/// <summary>  Default handler  </summary>
		private IUIHandler defaultHandler;

		/// <summary>  Constructor  </summary>
		/// <param name="aNavigator">Grid with navigator</param>
		public WithNavigatorGridFRHandler(GridControl aNavigator)
		{
			navigator = aNavigator;
			// The selection is captured at construction time and restored on every Goto.
			selectedRow = navigator.SelectedItem;
			defaultHandler = FocusReturnHandler.GetHandler();
		}

		public void Goto(DataModification aModification)
		{
			// The navigator row is restored first, so the default handler runs with the original
			// row selected.
			navigator.SelectedItem = selectedRow;
			defaultHandler.Goto(aModification);
		}
	}
}
