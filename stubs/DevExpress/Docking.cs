// Stand-in for DevExpress WPF (DevExpress.Xpf.Docking): a control whose layout is the sizes of the elements it holds.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : ItemsControl
    {
        public void SaveLayoutToXml(string aFile)
        {
            // Writes only each element's Width and Height; DevExpress saves the whole docking
            // layout.
            new XElement("Layout", Items.OfType<FrameworkElement>().Select(t =>
                new XElement("Item", new XAttribute("Width", t.Width), new XAttribute("Height", t.Height)))).Save(aFile);
        }

        public void RestoreLayoutFromXml(string aFile)
        {
            var lItems = XElement.Load(aFile).Elements("Item").ToList();
            var lElements = Items.OfType<FrameworkElement>().ToList();
            for (var i = 0; i < lItems.Count && i < lElements.Count; i++)
            {
                lElements[i].Width = (double)lItems[i].Attribute("Width");
                lElements[i].Height = (double)lItems[i].Attribute("Height");
            }
        }
    }
}
