/*
 * Restores a window's startup location, position and size from application settings named by a
 * prefix, and saves them back when the window closes.
 */
using System;
using System.Windows;

namespace WpfControls
{
    /// <summary>
    /// Загружает и сохраняет положение и размер окна в настройках (например, "OM": OM_Top, OM_Left, OM_Height, OM_Width, OM_StartupLocation).
    /// </summary>
    public static class WindowLayoutHandler
    {
        public static void Handle(Window aWindow, string aSettings)
        {
            var lSettings = Properties.Settings.Default;
            // Keys are the prefix plus a suffix, so prefix "OM" reads "OM_StartupLocation", and
            // the stored text must name a WindowStartupLocation member.
            aWindow.WindowStartupLocation = (WindowStartupLocation)Enum.Parse(typeof(WindowStartupLocation), (string)lSettings[aSettings + "_StartupLocation"]);
            aWindow.Top = (int)lSettings[aSettings + "_Top"];
            aWindow.Left = (int)lSettings[aSettings + "_Left"];
            aWindow.Height = (int)lSettings[aSettings + "_Height"];
            aWindow.Width = (int)lSettings[aSettings + "_Width"];
            aWindow.Closing += (s, e) =>
            {
                lSettings[aSettings + "_Top"] = (int)aWindow.Top;
                lSettings[aSettings + "_Left"] = (int)aWindow.Left;
                lSettings[aSettings + "_Height"] = (int)aWindow.Height;
                lSettings[aSettings + "_Width"] = (int)aWindow.Width;
                // Manual is stored so that the next load places the window at the saved Top and
                // Left instead of recentring it.
                lSettings[aSettings + "_StartupLocation"] = WindowStartupLocation.Manual.ToString();
                lSettings.Save();
            };
        }
    }
}
