/*
 * Binds battery status icons to the current skin as a side effect of WPF binding: given a
 * LocalDataContext, the converter sets the Source of the charge, eco-mode and heat icons to the
 * ImageList entry indexed by the skin value, then hands the input back unchanged. Only the forward
 * direction works.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ui0000
{
    public class BatteryChargeIconSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or any other type yields null here, so no icon changes and the value
            // still passes through.
            LocalDataContext ctrl = value as LocalDataContext;
            if (ctrl != null)
            {
                ((Image)ctrl.BatteryInfo.ControlObject.ChargeIcon).Source = 
                    ctrl.BatteryInfo.ControlObject.ChargeIcon.ImageList[(int)ctrl.CommonStyle.Skin];

                ((Image)ctrl.BatteryInfo.ControlObject.EcoModeIcon).Source =
                    ctrl.BatteryInfo.ControlObject.EcoModeIcon.ImageList[(int)ctrl.CommonStyle.Skin];

                ((Image)ctrl.BatteryInfo.ControlObject.HeatIcon).Source =
                    ctrl.BatteryInfo.ControlObject.HeatIcon.ImageList[(int)ctrl.CommonStyle.Skin];
            }
            // Returning the input keeps the bound value intact; the converter's real work is the
            // Source assignments above.
            return value;
                                   
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
