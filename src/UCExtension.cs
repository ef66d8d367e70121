/*
 * Helpers for user controls. SetAsReadOnly collects every DependencyObject in the control's
 * logical tree through recursive GetChilds. It then sets IsReadOnly by reflection wherever a type
 * has that property. Both RunActionWithSignificantTime overloads show the wait cursor while a
 * delegate runs and reset it in finally, even when the delegate throws.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfControls
{
	public static class UCExtension
	{
		/// <summary>  Make all objects in the container as ReadOnly  </summary>
		/// <param name="aControl">Top user control</param>
		public static void SetAsReadOnly(this UserControl aControl)
		{
			List<DependencyObject> lList = new List<DependencyObject>();
			GetChilds(aControl, lList);
			foreach (var lItem in lList)
			{
				var lProp = lItem.GetType().GetProperty("IsReadOnly");
				if (lProp != null)
					lProp.SetValue(lItem, true, null);
			}
		}

		private static void GetChilds(DependencyObject aParent, IList<DependencyObject> aChilds)
		{
			// Only the logical tree is walked, so template-generated elements are not reached;
			// children that are not DependencyObjects, such as plain strings, are skipped.
			foreach (var child in LogicalTreeHelper.GetChildren(aParent))
			{
				if (child is DependencyObject)
				{
					aChilds.Add(child as DependencyObject);
					GetChilds(child as DependencyObject, aChilds);
				}
			}
		}

		public static void RunActionWithSignificantTime(Action aAction)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				aAction();
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		public static T RunActionWithSignificantTime<T>(Func<T> aFunction)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				return aFunction();
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}
	}
}
