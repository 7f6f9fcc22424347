/*
 * A WPF control that shows status for up to three batteries (main, sub and bridge), each bound to
 * its own BatteryInformationDataContext stored in a dictionary. The constructor reads which
 * batteries are supported from the CMiscDLL obtained through the common control, and sizes
 * FrameGrid to match. On Loaded, and on every aggregate battery report after that,
 * UpdateInformation sets the eco and heat flags from firmware settings first. It then fills main
 * and sub from Windows battery reports in enumeration order, and sets the bridge entry last. Every
 * write to the shared BatteryInformation objects goes through _infoLockObj.
 */
using Lorvolin.Misc;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using Dashboard;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Power;


namespace Ui0000
{
    /// <summary>
    /// Interaction logic for UserControlUI.xaml
    /// </summary>
    public partial class UserControlUI : UserControl
    {
        /// <summary>
        /// control load judge
        /// </summary>
        private bool _bloaded;
        /// <summary>
        /// Common interface
        /// </summary>
        private ICommonControl _CommonCtrl;

        /// <summary>
        /// One entry per battery type, keyed by the type each child control reports. Later code
        /// indexes it by MAIN, SUB and BRIDGE directly, so those must be the types BatteryInfoMain,
        /// BatteryInfoSub and BatteryInfoBridge report, or the lookups throw KeyNotFoundException.
        /// </summary>
        private Dictionary<BatteryInformation.BatteryType, BatteryInformationDataContext> _BatteryDataContextList;

        /// <summary>
        /// Cached result of GetBatteryEnvironmentMode. It is queried only while the value is still
        /// UNKNOWN, so the first known mode is kept for the life of the control and a failed read
        /// is retried on the next update.
        /// </summary>
        private BatteryEnvironmentMode _batteryEnvironmentMode = BatteryEnvironmentMode.UNKNOWN;

        /// <summary>
        /// Holds the handler passed to SetSettingChangedEvent.
        /// </summary>
        private event SettingChangedEventHandler _SettingChangedEvent;

        private struct MY_BINF_DX
        {
            public int anPercentage;
            public int lRate;
            public uint uFullCapacity;
        }

        /// <summary>
        /// Values produced by GetBatteryEnvironmentMode from setup menu item 0 and, when that item
        /// is 1, from NVRAM config 8.
        /// </summary>
        private enum BatteryEnvironmentMode
        {
            UNKNOWN,
            ECO,
            NORMALTEMPERATURE,
            HIGHTEMPERATURE,
            AUTOTEMPERATURE
        }

        /// <summary>
        /// Masks over the word returned by GetSupportBatteryType: any set bit in the low two bits
        /// marks main as supported, and any set bit in the next two marks sub. For example, type
        /// 0x0004 marks only sub.
        /// </summary>
        private const ushort MISC_MAIN_BAT_SUPPORT_BIT = 0x0003;
        private const ushort MISC_SUB_BAT_SUPPORT_BIT = 0x000C;
        /// <summary>
        /// Bridge is marked only when both of these bits are set. Shifting right by 8 does not
        /// change the nonzero test.
        /// </summary>
        private const ushort MISC_BRIDGE_BAT_SUPPORT_BIT = 0x0100;
        private const ushort MISC_BRIDGE_BAT_CONNECT_BIT = 0x0200;

        /// <summary>
        /// Tested as "all bits of the mask set", so 0x81 needs bits 7 and 0 together, and a setting
        /// of 0x01 fails. HEAT_AVAILABLE_BIT is the exception: it is checked with an any-bit test
        /// against the availability byte.
        /// </summary>
        private const byte MISC_ECO_SUPPORT_BIT = 0x81;
        private const byte HEAT_AVAILABLE_BIT = 0x01;
        private const byte HEAT_COMMON_BAT_SUPPORT_BIT = 0x81;
        private const byte HEAT_MAIN_BAT_SUPPORT_BIT = 0x81;
        /// <summary>
        /// Sub's heat mask needs bits 6 and 0, and is used only when heat is reported available.
        /// </summary>
        private const byte HEAT_SUB_BAT_SUPPORT_BIT = 0x41;

        private bool isPowerModeChanged { get; set; } = false;

        /// <summary>
        /// Loading Check
        /// </summary>
        public bool LoadedSuccess
        {
            // Becomes true only after the constructor received a non-null common control and
            // GetSupportBattery returned without throwing.
            get { return _bloaded; }
        }
        /// <summary>
        /// Guards the BatteryInformation writes, which can come from the Loaded refresh as well as
        /// from ReportUpdated callbacks.
        /// </summary>
        private object _infoLockObj = new object();

        /// <summary>
        /// UserControl
        /// </summary>
        /// <param name="aCommonCtrl">Common interface</param>
        public UserControlUI(ICommonControl aCommonCtrl)
        {
            // Runs before the null check so the named child controls exist even when the control
            // is left unconfigured.
            InitializeComponent();

            // With no common control there is no data context, dictionary or event hook, so the
            // control stays inert and LoadedSuccess stays false.
            if (aCommonCtrl == null)
            {
                return;
            }

            _CommonCtrl = aCommonCtrl;

            // The same dashboard context becomes this control's DataContext and is passed to each
            // per-battery context.
            DashboardDateContext dataContext = _CommonCtrl.GetDashboardDataContext();
            DataContext = dataContext;

            _BatteryDataContextList = new Dictionary<BatteryInformation.BatteryType, BatteryInformationDataContext>
            {
                {
                    BatteryInfoMain.BatteryType , new BatteryInformationDataContext(dataContext,BatteryInfoMain.BatteryType)
                },
                {
                    BatteryInfoSub.BatteryType , new BatteryInformationDataContext(dataContext,BatteryInfoSub.BatteryType)
                },
                {
                    BatteryInfoBridge.BatteryType , new BatteryInformationDataContext(dataContext,BatteryInfoBridge.BatteryType)
                }
            };
            BatteryInfoMain.DataContext = _BatteryDataContextList[BatteryInfoMain.BatteryType];
            BatteryInfoSub.DataContext = _BatteryDataContextList[BatteryInfoSub.BatteryType];
            BatteryInfoBridge.DataContext = _BatteryDataContextList[BatteryInfoBridge.BatteryType];

            // Must follow the dictionary setup, because it indexes the dictionary and then sets
            // FrameGrid's column count from it.
            GetSupportBattery();
            _bloaded = true;
            // Loaded and Unloaded can fire more than once. Each Loaded refreshes and subscribes
            // again, and each Unloaded removes one subscription.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first refresh is awaited before the report handler is attached.
            await UpdateInformation();
            // AggregateBattery is static, so this subscription keeps the control reachable until
            // OnUnloaded removes it.
            Windows.Devices.Power.Battery.AggregateBattery.ReportUpdated += AggregateBattery_ReportUpdated;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Windows.Devices.Power.Battery.AggregateBattery.ReportUpdated -= AggregateBattery_ReportUpdated;
        }

        /// <summary>
        /// Each report runs the full refresh, including the environment flags, not only the battery
        /// percentages.
        /// </summary>
        private async void AggregateBattery_ReportUpdated(Windows.Devices.Power.Battery sender, object args)
        {
            await UpdateInformation();
        }

        /// <summary>
        /// DeConstructor
        /// </summary>
        ~UserControlUI()
        {
        }

        /// <summary>
        /// SetSettingChangedEvent
        /// </summary>
        /// <param name="aSettingChangedEvent">Notification handler when application changed</param>
        public void SetSettingChangedEvent(SettingChangedEventHandler aSettingChangedEvent)
        {
            // Replaces any handler set before.
            _SettingChangedEvent = aSettingChangedEvent;
        }

        /// <summary>
        /// recover a default setting
        /// </summary>
        /// <returns>result</returns>
        public bool RestoreDefault()
        {
            return true;
        }

        /// <summary>
        /// default setting judge
        /// </summary>
        /// <returns>result</returns>
        public bool IsDefault()
        {
            return true;
        }

        /// <summary>
        /// MISC DLL
        /// </summary>
        /// <returns>CMiscDLL</returns>
        private CMiscDLL GetMiscDll()
        {
            // The context is fetched on each call, so if the common control returns null, every
            // caller skips its DLL query.
            DashboardDateContext dataContext = _CommonCtrl.GetDashboardDataContext();
            if (dataContext == null)
            {
                return null;
            }

            return (CMiscDLL)dataContext.MiscDLL;
        }

        /// <summary>
        /// Get Support Battery Type
        /// </summary>
        private void GetSupportBattery()
        {
            // The finally block recomputes the column count on every path, including early
            // returns. When an exception is thrown, it still propagates after the count is set.
            try
            {
                byte retCode = 0;
                ushort type = 0;
                CMiscDLL dll = GetMiscDll();
                if (dll == null)
                {
                    return;
                }
                // Both the call result and retCode must signal success; otherwise no support flag
                // is set here.
                if (dll.GetSupportBatteryType(ref retCode, ref type) != MiscError.SUCCESS
                    || retCode != 0)
                {
                    return;
                }
                else
                {
                    if ((type & MISC_MAIN_BAT_SUPPORT_BIT) != 0)
                    {
                        _BatteryDataContextList[BatteryInformation.BatteryType.MAIN].BatteryInfo.BatterySupported = true;
                    }

                    if ((type & MISC_SUB_BAT_SUPPORT_BIT) != 0)
                    {
                        _BatteryDataContextList[BatteryInformation.BatteryType.SUB].BatteryInfo.BatterySupported = true;
                    }

                    // For example, type 0x0301 marks main as supported and bridge as supported and
                    // connected, while 0x0100 alone leaves bridge unmarked.
                    if (((type & MISC_BRIDGE_BAT_SUPPORT_BIT) >> 8) != 0
                        && ((type & MISC_BRIDGE_BAT_CONNECT_BIT) >> 8) != 0)
                    {
                        var bridgeInfo = _BatteryDataContextList[BatteryInformation.BatteryType.BRIDGE].BatteryInfo;
                        bridgeInfo.BatterySupported = true;
                        bridgeInfo.BatteryConnected = true;
                    }
                }
            }
            finally
            {
                // Columns equals the number of supported batteries; with main and bridge
                // supported, the grid gets 2 columns.
                int activeCount = 0;
                foreach (KeyValuePair<BatteryInformation.BatteryType, BatteryInformationDataContext> pair in _BatteryDataContextList)
                {
                    if (pair.Value.BatteryInfo.BatterySupported)
                        activeCount++;
                }
                FrameGrid.Columns = activeCount;
            }
        }

        /// <summary>
        /// CheckBatteryStatus
        /// </summary>
        /// <param name="mode">mode</param>
        /// <param name="checkValue">check bit</param>
        /// <returns>result</returns>
        private bool CheckBatteryStatus(ref bool mode, byte checkValue)
        {
            // Returns whether the query succeeded. It only ever sets mode to true, so the caller
            // must pass it in as false.
            byte retCode = 0;
            byte getSetting = 0;
            byte getAvail = 0;

            CMiscDLL dll = GetMiscDll();
            if (dll == null)
            {
                return false;
            }

            if (dll.GetCurrentBatStatus(ref retCode, ref getSetting, ref getAvail) != MiscError.SUCCESS
                || retCode != 0)
            {
                return false;
            }

            // True only when every bit of checkValue is set in the setting byte.
            if (checkValue == (getSetting & checkValue))
            {
                mode = true;
            }
            return true;
        }

        /// <summary>
        /// The bridge state does not come from Windows reports. It shows Connected at 100 whenever
        /// both flags were set during construction, and those flags are not read again.
        /// </summary>
        private BatteryInformation UpdateBridgeBatteryInformation()
        {
            lock (_infoLockObj)
            {
                var bridgeInfo = _BatteryDataContextList[BatteryInformation.BatteryType.BRIDGE].BatteryInfo;
                // Because this runs last in UpdateBatteryInformation, it clears any eco or heat
                // flag that UpdateEnvironmentInformation set on the bridge entry, for example the
                // heat flag set in HIGHTEMPERATURE mode.
                bridgeInfo.EcoMode = false;
                bridgeInfo.HeatMode = false;
                if (bridgeInfo.BatterySupported && bridgeInfo.BatteryConnected)
                {
                    bridgeInfo.BatteryStatus = BatteryInformation.BatteryStat.Connected;
                    bridgeInfo.BatteryRemain = 100;
                }
                else
                {
                    bridgeInfo.BatteryStatus = BatteryInformation.BatteryStat.NotPresent;
                    bridgeInfo.BatteryRemain = 0;
                }

                return bridgeInfo;
            }
        }

        private void UpdateEcoMode()
        {
            // A failed query leaves mode false, which clears eco on main and sub. An exception
            // returns early and leaves the previous flags unchanged.
            bool mode = false;
            try
            {
                if (!CheckBatteryStatus(ref mode, MISC_ECO_SUPPORT_BIT))
                {
                    mode = false;
                }
            }
            catch
            {
                return;
            }

            foreach (KeyValuePair<BatteryInformation.BatteryType, BatteryInformationDataContext> pair in _BatteryDataContextList)
            {
                // Only main and sub get the eco flag; the bridge entry is skipped.
                if (pair.Key == BatteryInformation.BatteryType.MAIN
                    || BatteryInformation.BatteryType.SUB == pair.Key)
                {
                    lock (_infoLockObj)
                    {
                        pair.Value.BatteryInfo.EcoMode = mode;
                    }
                }
            }
        }

        /// <summary>
        /// Sets HeatMode only when every bit of maskBit is set in bSetting, and always clears
        /// EcoMode for that battery.
        /// </summary>
        private void UpdateAutoHeatModeStatus(BatteryInformation.BatteryType eType,byte maskBit,byte bSetting)
        {
            bool mode = false;
            if (maskBit == (bSetting & maskBit))
            {
                mode = true;
            }
            BatteryInformation batInfo = _BatteryDataContextList[eType].BatteryInfo;
            if (batInfo != null)
            {
                lock (_infoLockObj)
                {
                    batInfo.EcoMode = false;
                    batInfo.HeatMode = mode;
                }
            }
        }

        private void UpdateAutoHeatMode()
        {
            try
            {
                byte retCode = 0;
                byte getSetting = 0;
                byte getAvail = 0;

                CMiscDLL dll = GetMiscDll();
                if (dll == null)
                {
                    return;
                }

                // On failure the heat flags keep their previous values.
                if (dll.GetCurrentBatStatus(ref retCode, ref getSetting, ref getAvail) != MiscError.SUCCESS || retCode != 0)
                {
                    return;
                }

                // When heat is available, sub uses its own 0x41 mask; otherwise both batteries use
                // 0x81. For example, a setting of 0x41 with the available bit set gives main false
                // and sub true, and without that bit both are false.
                if ((getAvail & HEAT_AVAILABLE_BIT) != 0)
                {
                    UpdateAutoHeatModeStatus(BatteryInformation.BatteryType.MAIN, HEAT_MAIN_BAT_SUPPORT_BIT, getSetting);
                    UpdateAutoHeatModeStatus(BatteryInformation.BatteryType.SUB, HEAT_SUB_BAT_SUPPORT_BIT, getSetting);
                }
                else
                {
                    UpdateAutoHeatModeStatus(BatteryInformation.BatteryType.MAIN, HEAT_MAIN_BAT_SUPPORT_BIT, getSetting);
                    UpdateAutoHeatModeStatus(BatteryInformation.BatteryType.SUB, HEAT_MAIN_BAT_SUPPORT_BIT, getSetting);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Menu item 0 equal to 0 gives ECO. When it equals 1, NVRAM config 8 values 0, 1 and 2
        /// give normal, high and auto temperature. Any other value, or any failed call, gives
        /// UNKNOWN.
        /// </summary>
        private BatteryEnvironmentMode GetBatteryEnvironmentMode()
        {
            byte retCode = 0;
            byte getSetting = 0;

            CMiscDLL dll = GetMiscDll();
            if (dll == null)
            {
                return BatteryEnvironmentMode.UNKNOWN;
            }

            if (dll.GetSetupMenuItem(ref retCode, 0, ref getSetting) != MiscError.SUCCESS || retCode != 0)
            {
                return BatteryEnvironmentMode.UNKNOWN;
            }

            if (getSetting == 0)
            {
                return BatteryEnvironmentMode.ECO;
            }

            if (1 == getSetting)
            {
                uint nvramValue = 0;
                if (dll.GetNVRAMConfig(ref retCode, 8, ref nvramValue) != MiscError.SUCCESS || retCode != 0)
                {
                    return BatteryEnvironmentMode.UNKNOWN;
                }

                if (0 == nvramValue)
                {
                    return BatteryEnvironmentMode.NORMALTEMPERATURE;
                }
                else if (1 == nvramValue)
                {
                    return BatteryEnvironmentMode.HIGHTEMPERATURE;
                }
                else if (2 == nvramValue)
                {
                    return BatteryEnvironmentMode.AUTOTEMPERATURE;
                }
            }

            return BatteryEnvironmentMode.UNKNOWN;
        }

        private void UpdateEnvironmentInformation()
        {
            // Only an UNKNOWN cache triggers a new firmware read.
            if (BatteryEnvironmentMode.UNKNOWN == _batteryEnvironmentMode)
            {
                _batteryEnvironmentMode = GetBatteryEnvironmentMode();
            }

            if (BatteryEnvironmentMode.ECO == _batteryEnvironmentMode)
            {
                UpdateEcoMode();
            }
            else if (BatteryEnvironmentMode.AUTOTEMPERATURE == _batteryEnvironmentMode)
            {
                UpdateAutoHeatMode();
            }
            else
            {
                // Normal and high temperature clear eco and set heat to the same value on all
                // three entries, bridge included. UNKNOWN returns without touching any flags.
                bool mode = false;
                if (BatteryEnvironmentMode.NORMALTEMPERATURE == _batteryEnvironmentMode)
                {
                    mode = false;
                }
                else if (BatteryEnvironmentMode.HIGHTEMPERATURE == _batteryEnvironmentMode)
                {
                    mode = true;
                }
                else
                {
                    return;
                }

                lock (_infoLockObj)
                {
                    foreach (KeyValuePair<BatteryInformation.BatteryType, BatteryInformationDataContext> pair in _BatteryDataContextList)
                    {
                        pair.Value.BatteryInfo.EcoMode = false;
                        pair.Value.BatteryInfo.HeatMode = mode;
                    }
                }
            }
        }

        /// <summary>
        /// Resets one entry to not present. It takes the lock itself, and is also called while
        /// UpdateBatteryInformation already holds it; a C# lock is reentrant on the same thread, so
        /// the nested call does not block.
        /// </summary>
        private void SetUnknownInformation(BatteryInformation.BatteryType type)
        {
            lock (_infoLockObj)
            {
                BatteryInformation batinfo = _BatteryDataContextList[type].BatteryInfo;
                batinfo.BatteryStatus = BatteryInformation.BatteryStat.NotPresent;
                batinfo.BatteryRemain = 0;
                batinfo.EcoMode = false;
                batinfo.HeatMode = false;
                batinfo.BatteryConnected = false;
            }
        }

        private async Task UpdateBatteryInformation()
        {
            // Reports are assigned in order: the first battery found fills MAIN, the second fills
            // SUB, and any more are ignored. The enumerator is shared by the try, catch and
            // finally blocks so each can tell which slots were reached.
            List<BatteryInformation.BatteryType> types = new List<BatteryInformation.BatteryType> { BatteryInformation.BatteryType.MAIN, BatteryInformation.BatteryType.SUB };
            List<BatteryInformation.BatteryType>.Enumerator enumerator = types.GetEnumerator();
            try
            {
                try
                {
                    List<BatteryReport> batteryList = new List<BatteryReport>();
                    // Finds all battery devices through the Windows battery device selector, then
                    // reads one report from each.
                    var batteryDeviceInformationInstances = await DeviceInformation.FindAllAsync(Battery.GetDeviceSelector());
                    foreach (var deviceInformation in batteryDeviceInformationInstances)
                    {
                        var battery = await Battery.FromIdAsync(deviceInformation.Id);
                        batteryList.Add(battery.GetReport());
                    }

                    lock (_infoLockObj)
                    {
                        foreach (var batteryReport in batteryList)
                        {
                            if(!enumerator.MoveNext())
                            {
                                break;
                            }

                            decimal percent;
                            try
                            {
                                // Remaining capacity over full capacity, times 100, rounded with
                                // decimal Math.Round, which rounds halves to even. For example,
                                // 41000/52000×100 = 78.85 rounds to 79, and 78.5 rounds to 78. A
                                // missing value or a zero full capacity throws, and percent
                                // becomes 0.
                                percent = Math.Round((decimal)batteryReport.RemainingCapacityInMilliwattHours.Value / (decimal)batteryReport.FullChargeCapacityInMilliwattHours.Value * 100);
                            }
                            catch
                            {
                                percent = 0;
                            }
                            var batinfo = _BatteryDataContextList[enumerator.Current].BatteryInfo;
                            batinfo.BatteryRemain = (ushort)percent;
                            // A NotPresent status overwrites the percentage just stored with 0 and
                            // clears the flags set for this entry.
                            switch (batteryReport.Status)
                            {
                                case Windows.System.Power.BatteryStatus.NotPresent:
                                    SetUnknownInformation(enumerator.Current);
                                    break;
                                case Windows.System.Power.BatteryStatus.Charging:
                                    batinfo.BatteryStatus = BatteryInformation.BatteryStat.Charging;
                                    batinfo.BatteryConnected = true;
                                    break;
                                case Windows.System.Power.BatteryStatus.Discharging:
                                    batinfo.BatteryStatus = BatteryInformation.BatteryStat.Discharging;
                                    batinfo.BatteryConnected = true;
                                    break;
                                case Windows.System.Power.BatteryStatus.Idle:
                                    batinfo.BatteryStatus = BatteryInformation.BatteryStat.Idle;
                                    batinfo.BatteryConnected = true;
                                    break;
                            }
                        }
                    }
                }
                catch
                {
                    // Resets the slot the enumerator currently points at; the finally block then
                    // resets every slot not yet reached.
                    SetUnknownInformation(enumerator.Current);
                }
            }
            finally
            {
                // Resets each slot that got no report. With one battery found, SUB is reset; with
                // none, both are.
                while (enumerator.MoveNext())
                {
                    SetUnknownInformation(enumerator.Current);
                }
            }
            // Runs after main and sub, and outside the try, so an error while reading the reports
            // still leaves the bridge entry refreshed.
            UpdateBridgeBatteryInformation();
        }

        private async Task UpdateInformation()
        {
            // Environment flags are set first. A slot later reset by SetUnknownInformation loses
            // them, so a missing battery never shows eco or heat.
            UpdateEnvironmentInformation();
            await UpdateBatteryInformation();
        }

        /// <summary>
        /// import settings
        /// </summary>
        /// <param name="targetResource">import source</param>
        /// <returns>result</returns>
        public bool ImportSettings(object targetResource)
        {
            return false;
        }

        /// <summary>
        /// export settings
        /// </summary>
        /// <param name="targetResource">export destination</param>
        /// <returns>result</returns>
        public bool ExportSettings(object targetResource)
        {
            return false;
        }
    }
}
