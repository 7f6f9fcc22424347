/*
 * Turns a battery status into a Visibility for charge-state icons. The converter parameter names
 * one of Charged, Discharged, Charging or Discharging, and the two static predicates decide
 * whether that icon shows. Only one-way conversion is supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryChargeIconConverter : IValueConverter
    {
        /// <summary>
        /// True only for Charging; every other listed status, and any value outside the enum, gives
        /// false.
        /// </summary>
        public static bool IsCharging(BatteryInformation.BatteryStat status)
        {
            var result = false;
            switch (status)
            {
                case BatteryInformation.BatteryStat.NotPresent:
                    result = false;
                    break;
                case BatteryInformation.BatteryStat.Discharging:
                    result = false;
                    break;
                case BatteryInformation.BatteryStat.Idle:
                    result = false;
                    break;
                case BatteryInformation.BatteryStat.Charging:
                    result = true;
                    break;
                case BatteryInformation.BatteryStat.Connected:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// False only for Discharging and for values outside the enum; NotPresent, Idle, Charging
        /// and Connected all count as charged.
        /// </summary>
        public static bool IsCharged(BatteryInformation.BatteryStat status)
        {
            var result = false;
            switch (status)
            {
                case BatteryInformation.BatteryStat.NotPresent:
                    result = true;
                    break;
                case BatteryInformation.BatteryStat.Discharging:
                    result = false;
                    break;
                case BatteryInformation.BatteryStat.Idle:
                    result = true;
                    break;
                case BatteryInformation.BatteryStat.Charging:
                    result = true;
                    break;
                case BatteryInformation.BatteryStat.Connected:
                    result = true;
                    break;
            }
            return result;
        }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // parameter must be a non-null string, since Equals is called on it directly.
            string parameterString = parameter as string;
            BatteryInformation.BatteryStat status = (BatteryInformation.BatteryStat)value;

            // Each branch shows the icon when its predicate matches and hides it otherwise. For
            // example, Idle with Charged stays visible, while Idle with Charging is hidden because
            // IsCharging is false.
            if (parameterString.Equals("Charged"))
            {
                if (!IsCharged(status)) return Visibility.Hidden;
            }
            else if (parameterString.Equals("Discharged"))
            {
                if (IsCharged(status)) return Visibility.Hidden;
            }
            else if (parameterString.Equals("Charging"))
            {
                if (!IsCharging(status)) return Visibility.Hidden;
            }
            else if (parameterString.Equals("Discharging"))
            {
                if (IsCharging(status)) return Visibility.Hidden;
            }

            // A parameter that matches none of the four names always leaves the icon visible.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // 現在は使わないので未サポート
            throw new NotSupportedException();
        }
    }
}
