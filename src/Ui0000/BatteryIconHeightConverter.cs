/*
 * Scales a bound size down to a battery icon height, choosing the factor by the primary screen's
 * orientation; one-way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryIconHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            double pixel = (double)value;

            // Landscape means width exceeds height; a square screen uses the second factor. For
            // example, 100 becomes about 9.88 in landscape and about 10.73 otherwise.
            if (SystemParameters.PrimaryScreenWidth > SystemParameters.PrimaryScreenHeight)
            {
                pixel *= 0.09876543209876543; // 気合いで計算した
            }
            else
            {
                pixel *= 0.10729166666666666; // 気合いで計算した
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
