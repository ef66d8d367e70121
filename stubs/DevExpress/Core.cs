// Stand-in for DevExpress WPF (DevExpress.Xpf.Core): the XAML namespaces, windows and layout serialization events that WpfControls uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Adds nothing to Window here; DevExpress's DXWindow draws its own themed frame.
    /// </summary>
    public class DXWindow : Window
    {
    }

    public class DXTabItem : TabItem
    {
    }
}

namespace DevExpress.Xpf.Core.Serialization
{
    public delegate void AllowPropertyEventHandler(object sender, AllowPropertyEventArgs e);

    /// <summary>  Asks the handlers of an element whether one of its properties is written to a layout  </summary>
    public class AllowPropertyEventArgs : RoutedEventArgs
    {
        public AllowPropertyEventArgs(DependencyProperty aProperty) : base(DXSerializer.AllowPropertyEvent)
        {
            DependencyProperty = aProperty;
            Allow = true;
        }

        public DependencyProperty DependencyProperty { get; private set; }
        public bool Allow { get; set; }
    }

    public static class DXSerializer
    {
        public static readonly RoutedEvent AllowPropertyEvent = EventManager.RegisterRoutedEvent("AllowProperty",
            RoutingStrategy.Direct, typeof(AllowPropertyEventHandler), typeof(DXSerializer));
    }
}
