/*
 * Restores the selection of any DataControlBase after a data modification. Handle creates a
 * handler only for such controls, capturing their SelectedItem, and returns null for other
 * elements. Goto runs the base Goto first and then sets the selection.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using EFCore;

namespace WpfControls
{
	/// <summary>  RMK-344  </summary>
	public class TLCFRHandler : FocusReturnHandler
	{
		/// <summary>  Selected item  </summary>
		private object selectedItem;

		public TLCFRHandler() { }

		protected TLCFRHandler(DependencyObject aElement, IInputElement aInputElement) : base(aElement, aInputElement)
		{
			selectedItem = (aInputElement as DataControlBase).SelectedItem;
		}

		protected override FocusReturnHandler Handle(IInputElement inputElement)
		{
			return inputElement is DataControlBase ? new TLCFRHandler(Element, inputElement) : null;
		}

		public override void Goto(DataModification aModification)
		{
			base.Goto(aModification);

			// A deletion selects the modification's Object; any other modification restores the
			// captured item.
			if (aModification is DeleteObject)
			{
				(inputElement as DataControlBase).SelectedItem = (aModification as DeleteObject).Object;
				return;
			}

			//  если остались в тойже гриде, то восстановить выбранный объект
			(inputElement as DataControlBase).SelectedItem = selectedItem;
		}
	}
}
