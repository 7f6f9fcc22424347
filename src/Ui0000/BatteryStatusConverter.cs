/*
 * Maps a battery status to localized label text from the resources for display; one-way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // value must unbox to BatteryStat. Idle is shown with the Charged text, and any
            // integer outside the five named states falls to default and shows Unknown.
            switch ((BatteryInformation.BatteryStat)value)
            {
                case BatteryInformation.BatteryStat.Discharging:
                    {
                        return Ui0000.Properties.Resources.Discharging;
                    }
                case BatteryInformation.BatteryStat.Idle:
                    {
                        return Ui0000.Properties.Resources.Charged;
                    }
                case BatteryInformation.BatteryStat.Charging:
                    {
                        return Ui0000.Properties.Resources.Charging;
                    }
                case BatteryInformation.BatteryStat.Connected:
                    {
                        return Ui0000.Properties.Resources.Connected;
                    }
                case BatteryInformation.BatteryStat.NotPresent:
                    {
                        return Ui0000.Properties.Resources.NotConnected;
                    }
                default:
                    {
                        return Ui0000.Properties.Resources.Unknown;
                    }
            }
        }

        /// <summary>
        /// Throws on every call, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // 現在は使わないので未サポート
            throw new NotSupportedException();
        }
    }
}
