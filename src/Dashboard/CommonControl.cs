/*
 * Holds the per-plugin values the dashboard needs. Load records the DLL path and the shared
 * dashboard context, reads the item name from resources and builds the control path. The accessor
 * methods then return those stored values, so they return null until Load has run.
 */
using System;
using System.Reflection;

namespace Dashboard
{
    public class CommonControl : ICommonControl
    {
        private string _DllFilePath;
        private string _ItemName;
        private string _DllControlPath;
        private ItemButtonDataCotext _ItemButtonBinding;
        private DashboardDateContext _DashboardDataContext;

        public CommonControl()
        {
        }

        public bool Load(string aDllFilePath, ref DashboardDateContext aDashboardDataContext)
        {
            _DllFilePath = aDllFilePath;
            _DashboardDataContext = aDashboardDataContext;
            _ItemName = Ui0000.Properties.Resources.ItemName;

            var AsmTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            // The folder path and the executing assembly's title are joined with no separator, so
            // ControlFolderPath must already end with one; for example a folder of "Controls\" and
            // a title of "Ui0000" give "Controls\Ui0000".
            _DllControlPath = string.Format("{0}{1}", _DashboardDataContext.ControlFolderPath, AsmTitle.Title);

            return true;
        }

        /////////ICommonControl////////
        public string DllFilePath()
        {
            return _DllFilePath;
        }

        /////////ICommonControl////////
        public string ItemName()
        {
            return _ItemName;
        }

        /////////ICommonControl////////
        public string DllControlPath()
        {
            return _DllControlPath;
        }

        public DashboardDateContext GetDashboardDataContext()
        {
            return _DashboardDataContext;
        }

        public ItemButtonDataCotext GetItemButtonDataContext()
        {
            return _ItemButtonBinding;
        }
    }
}
