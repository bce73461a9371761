/*
 * Shows an AttributeClass as its schema name. Every other value, and every value sent back, passes
 * through unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    public class ObjectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;

            if (value != null )
            {
                // Only an exact AttributeClass is converted; any other type passes through as is.
                if (value.GetType() == typeof(AttributeClass))
                    result = ((AttributeClass)value) != null ? ((AttributeClass)value).SchemaName : string.Empty;
            }
               

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;

            if (value != null)
            {
                if (value.GetType() == typeof(EntityClass))
                {
                }
            }
                

            return result;
        }
    }
}
