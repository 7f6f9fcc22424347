/*
 * Bundles a dashboard style context with battery information into one binding source; the
 * converter reads the skin from CommonStyle and the icons from BatteryInfo.
 */
using Dashboard;

namespace Ui0000
{
    public class LocalDataContext
    {
        public DashboardDateContext _commonStyle;
        public BatteryInformation _batteryInfo;

        public DashboardDateContext CommonStyle { get { return _commonStyle; } }
        public BatteryInformation BatteryInfo { get { return _batteryInfo;} }

        public LocalDataContext(DashboardDateContext aDashboardDataContext, BatteryInformation info)
        {
            _commonStyle = aDashboardDataContext;
            _batteryInfo = info;
        }

    }
}
