/*
 * Code-behind for the battery information view. The constructor first builds the XAML tree, then
 * loads image lists into the named icon controls. The charge, eco and heat icons each get one
 * image per skin, and the charge and discharge level icons get a per-skin table of remain
 * thresholds built by CreateImageList. Skin indexes every list, with 0 for the business images and
 * 1 for the field images, so each list keeps that order.
 */
using Dashboard;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Ui0000
{
    /// <summary>
    /// Interaction logic for BatteryInformationControl.xaml
    /// </summary>
    public partial class BatteryInformationControl : UserControl
    {
        /// バッテリー種別
        public BatteryInformation.BatteryType BatteryType
        {
            get;
            set;
        }

        /// <summary>
        /// Each tuple pairs an upper remain bound with a file name, and the file name is appended
        /// to baseUri to form a pack URI into this assembly's Images folder. A repeated bound would
        /// make Dictionary.Add throw.
        /// </summary>
        private Dictionary<ushort, System.Windows.Media.ImageSource> CreateImageDictionary(List<Tuple<ushort, string>> data, string baseUri)
        {
            var result = new Dictionary<ushort, System.Windows.Media.ImageSource>();
            foreach (var d in data)
            {
                var image = new Uri(baseUri + d.Item2);
                result.Add(d.Item1, new BitmapImage(image));
            }

            return result;
        }

        /// <summary>
        /// Both skins use the same file names and thresholds, differing only in folder.
        /// </summary>
        private List<Dictionary<ushort, System.Windows.Media.ImageSource>> CreateImageList(List<Tuple<ushort, string>> data)
        {
            return new List<Dictionary<ushort, System.Windows.Media.ImageSource>>()
            {
                CreateImageDictionary(data, @"pack://application:,,,/Ui0000;component/Images/business/"),
                CreateImageDictionary(data, @"pack://application:,,,/Ui0000;component/Images/field/"),
            };
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public BatteryInformationControl()
        {
            // Must run first, since it creates ChargeIcon and the other named elements used below.
            InitializeComponent();

            // 充放電アイコンリボンを生成
            var list = new List<System.Windows.Media.ImageSource>()
            {
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/business/status_icon_battery_charge.png")),
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/field/status_icon_battery_charge.png")),
            };

            ChargeIcon.ImageList = list;
            // Shows the image for the current Skin right away instead of leaving Source empty
            // until a Skin change.
            this.ChargeIcon.Source = list[(int)ChargeIcon.Skin];

            // ECO Modeアイコンリボンを生成
            list = new List<System.Windows.Media.ImageSource>()
            {
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/business/status_icon_battery_mode_economy.png")),
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/field/status_icon_battery_mode_economy.png")),
            };

            EcoModeIcon.ImageList = list;
            this.EcoModeIcon.Source = list[(int)EcoModeIcon.Skin];

            // HEAT Modeアイコンリボンを生成
            list = new List<System.Windows.Media.ImageSource>()
            {
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/business/status_icon_battery_mode_heat.png")),
                new BitmapImage(new Uri(@"pack://application:,,,/Ui0000;component/Images/field/status_icon_battery_mode_heat.png")),
            };

            HeatIcon.ImageList = list;
            this.HeatIcon.Source = list[(int)HeatIcon.Skin];

            // 残量アイコンリボンを生成
            var dataCharge = new List<Tuple<ushort, string>>()
            {
                new Tuple<ushort, string>(5, @"status_icon_battery_normal_0.png"),
                new Tuple<ushort, string>(15, @"status_icon_battery_normal_10.png"),
                new Tuple<ushort, string>(25, @"status_icon_battery_normal_20.png"),
                new Tuple<ushort, string>(35, @"status_icon_battery_normal_30.png"),
                new Tuple<ushort, string>(45, @"status_icon_battery_normal_40.png"),
                new Tuple<ushort, string>(55, @"status_icon_battery_normal_50.png"),
                new Tuple<ushort, string>(65, @"status_icon_battery_normal_60.png"),
                new Tuple<ushort, string>(75, @"status_icon_battery_normal_70.png"),
                new Tuple<ushort, string>(85, @"status_icon_battery_normal_80.png"),
                new Tuple<ushort, string>(95, @"status_icon_battery_normal_90.png"),
                new Tuple<ushort, string>(100, @"status_icon_battery_normal_100.png"),
            };

            // Unlike the three icons above, the level icons get no initial Source here.
            ChargeBatteryIcon.ImageList = CreateImageList(dataCharge);

            // Same thresholds as dataCharge, but with the discharge image set.
            var data = new List<Tuple<ushort, string>>()
            {
                new Tuple<ushort, string>(5, @"status_icon_battery_discharge_0.png"),
                new Tuple<ushort, string>(15, @"status_icon_battery_discharge_10.png"),
                new Tuple<ushort, string>(25, @"status_icon_battery_discharge_20.png"),
                new Tuple<ushort, string>(35, @"status_icon_battery_discharge_30.png"),
                new Tuple<ushort, string>(45, @"status_icon_battery_discharge_40.png"),
                new Tuple<ushort, string>(55, @"status_icon_battery_discharge_50.png"),
                new Tuple<ushort, string>(65, @"status_icon_battery_discharge_60.png"),
                new Tuple<ushort, string>(75, @"status_icon_battery_discharge_70.png"),
                new Tuple<ushort, string>(85, @"status_icon_battery_discharge_80.png"),
                new Tuple<ushort, string>(95, @"status_icon_battery_discharge_90.png"),
                new Tuple<ushort, string>(100, @"status_icon_battery_discharge_100.png"),
            };

            DischargeBatteryIcon.ImageList = CreateImageList(data);
        }
    }
}
