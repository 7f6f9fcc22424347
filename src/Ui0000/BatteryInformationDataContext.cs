/*
 * Pairs the shared dashboard context with a fresh BatteryInformation for one battery type, giving
 * a binding source that exposes both through read-only properties. The backing fields are also
 * public, so they can be reassigned directly.
 */
namespace Ui0000
{
    // Contextの生成
    public class BatteryInformationDataContext
    {
        /// 共通パーツ生成クラス
        public Dashboard.DashboardDateContext _commonStyle;
        /// バッテリー情報
        public BatteryInformation _batteryInfo;

        /// 共通パーツ生成クラス
        public Dashboard.DashboardDateContext CommonStyle
        {
            get
            {
                return _commonStyle;
            }
        }
        /// バッテリー情報
        public BatteryInformation BatteryInfo
        {
            get
            {
                return _batteryInfo;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aDashboardDataContext">プラグインの共通パーツ</param>
        /// <param name="type">バッテリー種別</param>
        public BatteryInformationDataContext(Dashboard.DashboardDateContext aDashboardDataContext, BatteryInformation.BatteryType type)
        {
            _commonStyle = aDashboardDataContext;
            // Each context owns its own BatteryInformation, so separate instances never share
            // battery state.
            _batteryInfo = new BatteryInformation(type);
        }
    }
}
