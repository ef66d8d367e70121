/*
 * Restores a GridControl's selection after a data modification. Handle creates a new handler only
 * when the input element is a GridControl, and captures that grid's SelectedItem at that moment.
 * Goto runs the base Goto first and then writes a selection back.
 */
using DevExpress.Xpf.Grid;
using EFCore;
using System.Windows;

namespace WpfControls
{
	/// <summary>  RMK-369  </summary>
	public class GridFRHandler : FocusReturnHandler
	{
		/// <summary>  Selected item  </summary>
		private object selectedItem = null;

		public GridFRHandler() { }

		protected GridFRHandler(DependencyObject aElement, IInputElement aInputElement, ColumnBase aColumn) : base(aElement, aInputElement)
		{
			selectedItem = (aInputElement as GridControl).SelectedItem;
		}

		protected override FocusReturnHandler Handle(IInputElement inputElement)
		{
			return inputElement is GridControl ? new GridFRHandler(Element, inputElement, (inputElement as GridControl).CurrentColumn) : null;
		}

		public override void Goto(DataModification aModification)
		{
			base.Goto(aModification);

			// For a DeleteObject, the grid selects the modification's Object instead of the item
			// captured earlier.
			if (aModification is DeleteObject)
			{
				(inputElement as GridControl).SelectedItem = (aModification as DeleteObject).Object;
				return;
			}

			(inputElement as GridControl).SelectedItem = selectedItem;
		}
	}
}
