// Stand-in for the dashboard host program's shared types, which cannot be had here: only the
// members that this plug-in uses.
namespace Dashboard
{
    public enum SkinType
    {
        Business = 0,
        Field = 1,
    }

    /// What the host hands every plug-in.
    public class DashboardDateContext
    {
        public string ControlFolderPath { get; set; }
        /// The device DLL, a Lorvolin.Misc.CMiscDLL.
        public object MiscDLL { get; set; }
    }

    public class ItemButtonDataCotext
    {
    }

    public interface ICommonControl
    {
        string DllFilePath();
        string ItemName();
        string DllControlPath();
        DashboardDateContext GetDashboardDataContext();
    }
}
