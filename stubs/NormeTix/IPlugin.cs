// Stand-in for the dashboard host program's plug-in types, which cannot be had here: only the
// members that this plug-in uses.
namespace Dashboard
{
    public delegate void SettingChangedEventHandler(object sender, System.EventArgs e);

    /// What the host calls on a plug-in.
    public interface IPlugin
    {
        event SettingChangedEventHandler SettingChangedEvent;
        ItemDLLInfo DLLInfo { get; }
        bool RestoreDefault();
        bool IsDefault();
        bool ExportSettings(object targetResource);
        bool ImportSettings(object targetResource);
    }

    /// What a plug-in tells the host of itself.
    public class ItemDLLInfo
    {
        public bool DisplayHelpIcon { get; set; }
        public string HelpLink { get; set; }
        public bool DisplayRestoreButton { get; set; }
        public bool Initialized { get; set; }
        public string ItemName { get; set; }
        public System.Windows.Controls.UserControl Panel { get; set; }
    }
}
