/*
 * Scales a bound size to a battery info icon height by a factor chosen from the primary screen's
 * orientation; one-way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryInfoIconHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            double pixel = (double)value;

            // For example, 405 gives 26 in landscape, and 480 gives 30 when height is at least
            // width.
            if (SystemParameters.PrimaryScreenWidth > SystemParameters.PrimaryScreenHeight)
            {
                pixel *= 0.064197530864197536; // 気合いで計算した(26/405)
            }
            else
            {
                pixel *= 0.0625; // 気合いで計算した(30/480)
            }

            return pixel;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // 現在は使わないので未サポート
            throw new NotSupportedException();
        }
    }
}
