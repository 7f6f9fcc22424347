/*
 * Builds a Thickness for a battery info icon from one bound size. Left and top are scaled by
 * separate orientation-dependent factors, right and bottom stay 0, and ConvertBack is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryInfoIconMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            Thickness thick = new Thickness((double)value, (double)value, 0, 0);

            // For example, 810 in landscape gives a left margin of 55 and a top margin of 47.
            if (System.Windows.SystemParameters.PrimaryScreenWidth > System.Windows.SystemParameters.PrimaryScreenHeight)
            {
                thick.Left *= 0.067901234567901231; // 気合いで計算した(11/162)
                thick.Top = thick.Top * 0.05802469135802469; // 気合いで計算した(47/810)
            }
            else
            {
                thick.Left *= 0.065625; // 気合いで計算した(21/320)
                thick.Top = thick.Top * 0.0625; // 気合いで計算した(30/480)
            }

            return thick;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // 現在は使わないので未サポート
            throw new NotSupportedException();
        }
    }
}
