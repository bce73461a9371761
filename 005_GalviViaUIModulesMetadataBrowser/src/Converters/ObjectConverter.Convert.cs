using System;
using GalviVia.Core.CrmSdk;

namespace GalviVia.UI.Modules.MetadataBrowser.Converters
{
    public partial class ObjectConverter
    {
        /// <summary>
        /// Shows a Label as its user's localized text (empty when it has none); any other value is
        /// passed through as is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Label label = value as Label;
            if (label != null)
                return label.UserLocalizedLabel != null ? label.UserLocalizedLabel.Label : string.Empty;

            return value;
        }

        /// <summary>
        /// The grids are read-only, so the value is returned unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
