/*
 * Captures where keyboard focus was and later puts it back. After every input event a static hook
 * records the active window and its focused element. GetHandler asks a fixed chain of handlers,
 * grid-specific ones first, to build a handler for that snapshot. SetFocus or Goto later restores
 * focus, selecting enclosing tab items so that a hidden element can become visible.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using EFCore;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace WpfControls
{
    public class FocusReturnHandler : IUIHandler
    {
        protected DependencyObject element;
        protected IInputElement inputElement;

        #region Configuration and Initialization
        private static FocusReturnHandler[] Handlers;
        static FocusReturnHandler()
        {
            // These instances have no element and serve only as factories. The base class comes
            // last and its Handle never returns null, so GetHandler always returns a handler.
            Handlers = new FocusReturnHandler[]
            {
                new GridFRHandler(),
                new TLCFRHandler(),
                new FocusReturnHandler()
            };
            InputManager.Current.PostNotifyInput += InputManager_PostNotifyInput;
        }
        public FocusReturnHandler()
        {
        }
        protected FocusReturnHandler(DependencyObject aElement, IInputElement aInputElement)
        {
            element = aElement;
            inputElement = aInputElement;
        }
        #endregion Configuration and Initialization

        #region Updating
        private static void InputManager_PostNotifyInput(object sender, NotifyInputEventArgs e)
        {
            // Until the first input after type initialisation, or while no window is active, the
            // snapshot is null, and SetFocus then does nothing.
            Element = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
            InputElement = Element != null ? FocusManager.GetFocusedElement(Element) : null;
        }
        #endregion Updating

        #region Static
        protected static DependencyObject Element { get; private set; }
        protected static IInputElement InputElement { get; private set; }
        #endregion Static

        #region Handling
        public static FocusReturnHandler GetHandler()
        {
            FocusReturnHandler lRes = null;
            foreach (var lHandler in Handlers)
            {
                lRes = lHandler.Handle(InputElement);
                if (lRes != null)
                    break;
            }
            return lRes;
        }
        protected virtual FocusReturnHandler Handle(IInputElement inputElement)
        {
            return new FocusReturnHandler(Element, InputElement);
        }
        #endregion Handling

        #region Goto
        protected void MakeVisible(FrameworkElement aElement)
        {
            DependencyObject lParent = aElement;
            do
            {
                // Walks the logical parents up to the root and selects every DXTabItem on the way,
                // not only the nearest one.
                lParent = (lParent as FrameworkElement).Parent;
                if (lParent != null && lParent is DXTabItem)
                {
                    (lParent as DXTabItem).IsSelected = true;
                }
            }
            while (lParent != null);
        }

        #endregion Goto

        public virtual void SetFocus()
        {
            if (inputElement != null)
            {
                if (inputElement is FrameworkElement && !(inputElement as FrameworkElement).IsVisible)
                    MakeVisible(inputElement as FrameworkElement);
                FocusManager.SetFocusedElement(element, inputElement);
            }
        }

        /// <summary>
        /// The base version ignores the modification and only restores focus; derived handlers may
        /// override it.
        /// </summary>
        public virtual void Goto(DataModification aModification)
        {
            SetFocus();
        }
    }


}
