/*
 * Passes values to the view unchanged and, on the way back, unwraps a selected Item into its Value
 * so the bound source receives the underlying value.
 */
using System;
using System.Windows.Data;
using System.Windows;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    public class AttributeTextValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return value;

            // A null selection goes back as null; any other value must be an Item, or the cast
            // throws.
            return ((Item)value).Value;
        }
    }
}
