using System;
using System.Windows;
using Dashboard;
using Lorvolin.Misc;

namespace Ui0000.Example
{
    /// <summary>
    /// Does the dashboard host's part: loads the plug-in and shows its panel in a window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // First, so that the plug-in's pack URIs resolve.
            var app = new Application();

            var context = new DashboardDateContext
            {
                // Ends in a separator, as CommonControl.Load needs.
                ControlFolderPath = AppContext.BaseDirectory,
                MiscDLL = new CMiscDLL
                {
                    // Main and sub batteries, and a connected bridge battery.
                    SupportBatteryType = 0x030F,
                    // Automatic temperature mode: setup-menu item 0 = 1, NVRAM item 8 = 2.
                    SetupMenuItems = { [0] = 1 },
                    NVRAMItems = { [8] = 2 },
                    CurrentSetting = 0x81,
                    CurrentAvailability = 0x01,
                },
            };
            var plugin = new PluginDLL(typeof(PluginDLL).Assembly.Location, ref context);

            app.Run(new Window { Title = plugin.DLLInfo.ItemName, Content = plugin.DLLInfo.Panel });
        }
    }
}
