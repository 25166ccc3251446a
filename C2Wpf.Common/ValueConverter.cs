/*
 * Lets a converter be written against typed Convert and ConvertBack methods while WPF bindings
 * call the untyped IValueConverter overloads, which check the value's type and delegate.
 */
namespace C2Wpf.Common
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Untyped base of ValueConverter&lt;_Source, _Target&gt;, as WPF bindings call it.
    /// </summary>
    public abstract class ValueConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class ValueConverter<_Source, _Target> : ValueConverter
    {
        public abstract _Target Convert(_Source value);

        public abstract _Source ConvertBack(_Target value);

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value of another type, or null, yields default(_Target) without calling the typed
            // method; targetType, parameter and culture are ignored.
            if (!(value is _Source))
                return default(_Target);
            return Convert((_Source)value);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is _Target))
                return default(_Source);
            return ConvertBack((_Target)value);
        }
    }
}
