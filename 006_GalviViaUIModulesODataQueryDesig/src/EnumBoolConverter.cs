using System;
using System.Windows.Data;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    public class EnumBoolConverter : IValueConverter
    {
        /// <summary>
        /// Gives true when the value's text equals the parameter's text, letting a radio button
        /// stand for one enum member.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return value;

            return value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return value;

            // Only the checked button writes its member back, parsed case-insensitively into
            // targetType; an unchecked one leaves the source as it is.
            if (!(bool)value)
                return System.Windows.DependencyProperty.UnsetValue;

            return Enum.Parse(targetType, (string)parameter, true);
        }
    }
}
