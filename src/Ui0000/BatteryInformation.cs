/*
 * Observable model of one battery's state for data binding. Each property setter stores the new
 * value and raises PropertyChanged with the property's name, even when the value is unchanged, so
 * bindings refresh. The constructor fixes the type, sets remain to 65535 and picks a resource
 * title. The bridge battery starts with its remain display hidden.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Ui0000
{
    /// <summary>
    /// Remain uses 65535 as its no-condition value, which is above every threshold in the remain
    /// image tables, and the boolean flags start false.
    /// </summary>
    public class BatteryInformation : INotifyPropertyChanged
    {
        /// バッテリー種別
        public enum BatteryType
        {
            /// MAIN
            MAIN,
            /// SUB
            SUB,
            /// BRIDGE
            BRIDGE,
        }
        private BatteryType _batteryType;

        // バッテリータイトル
        private string _title;

        /// バッテリーステータス
        public enum BatteryStat
        {
            /// Not Present
            NotPresent,
            /// Discharging
            Discharging,
            /// Idle
            Idle,
            /// Charging
            Charging,
            /// AC Connected
            Connected
        }
        /// <summary>
        /// Defaults to NotPresent, the enum's first value, until a status is assigned.
        /// </summary>
        private BatteryStat _batteryStatus;

        // バッテリー残量
        /// <remarks>65535:no condition</remarks>
        private ushort _batteryRemain;

        // ステータスバーチャージ状態
        private bool _batteryConnected;

        // ステータスバーチャージ状態
        private bool _batterySupported;

        // ECOステータス
        private bool _ecoMode;

        // HEATステータス
        private bool _heatMode;

        // シンクロバッテリーを含む残量の表示
        private Visibility _remainVisibility;

        /// <summary>
        /// Constructor
        /// </summary>
        public BatteryInformation(BatteryType type)
        {
            _batteryType = type;
            _batteryRemain = 65535;
            // Title is set through its property, so PropertyChanged fires, though no handler can
            // be attached yet inside the constructor.
            switch (type)
            {
                case BatteryType.MAIN:
                    Title = Properties.Resources.Battery1;
                    break;
                case BatteryType.SUB:
                    Title = Properties.Resources.Battery2;
                    break;
                case BatteryType.BRIDGE:
                    Title = Properties.Resources.BridgeBattery;
                    break;
            }
            // Only the bridge battery hides its remain; MAIN and SUB keep the field's default,
            // Visibility.Visible.
            if (type == BatteryType.BRIDGE)
            {
                RemainVisibility = Visibility.Hidden;
            }
        }

        /// バッテリー種別
        public BatteryType batteryType
        {
            get
            {
                return _batteryType;
            }
            set
            {
                // Raises the notification only for batteryType itself; Title keeps the text chosen
                // at construction.
                _batteryType = value;
                OnPropertyChanged("batteryType");
            }
        }

        /// バッテリータイトル
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        /// バッテリーステータス
        public BatteryStat BatteryStatus
        {
            get
            {
                return _batteryStatus;
            }
            set
            {
                // Any BatteryStat assignment notifies, including values cast from integers outside
                // the enum, which the converters handle with their fallback results.
                _batteryStatus = value;
                OnPropertyChanged("BatteryStatus");
            }
        }

        /// バッテリー残量
        public ushort BatteryRemain
        {
            get
            {
                return _batteryRemain;
            }
            set
            {
                // There is no range check: values above 100 are stored as given and, like 65535,
                // match no remain image threshold.
                _batteryRemain = value;
                OnPropertyChanged("BatteryRemain");
            }
        }

        /// ステータスバーチャージ状態
        public bool BatteryConnected
        {
            get
            {
                return _batteryConnected;
            }
            set
            {
                _batteryConnected = value;
                OnPropertyChanged("BatteryConnected");
            }
        }

        /// ステータスバーチャージ状態
        public bool BatterySupported
        {
            get
            {
                return _batterySupported;
            }
            set
            {
                _batterySupported = value;
                OnPropertyChanged("BatterySupported");
            }
        }

        /// ECOステータス
        public bool EcoMode
        {
            get
            {
                return _ecoMode;
            }
            set
            {
                _ecoMode = value;
                OnPropertyChanged("EcoMode");
            }
        }

        /// HEATステータス
        public bool HeatMode
        {
            get
            {
                return _heatMode;
            }
            set
            {
                _heatMode = value;
                OnPropertyChanged("HeatMode");
            }
        }

        /// シンクロバッテリーを含む残量の表示
        public Visibility RemainVisibility
        {
            get
            {
                return _remainVisibility;
            }
            set
            {
                _remainVisibility = value;
                OnPropertyChanged("RemainVisibility");
            }
        }

        ///INotifyPropertyChanged///
        public event PropertyChangedEventHandler PropertyChanged;

        ///INotifyPropertyChanged///
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached. The sender is this instance, and the name
            // must match a property name for bindings to pick it up.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
