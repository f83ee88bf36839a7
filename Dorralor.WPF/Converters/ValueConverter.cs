/*
 * Holds a pair of values of any type, set through the constructor and exposed as Forward and
 * Backward, for use as a data-binding converter. The base Convert and ConvertBack return null
 * whatever the input. Both are virtual, so a derived converter can replace them.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Converters
{
    internal class ValueConverter<T> : IValueConverter
    {
        private T _active;

        private T _inactive;

        public ValueConverter(T active, T inactive)
        {
            _active = active;
            _inactive = inactive;
        }

        public T Forward
        {
            get { return _active; }
            set { _active = value; }
        }

        public T Backward
        {
            get { return _inactive; }
            set { _inactive = value; }
        }

        public virtual object Convert(object isEnabled, Type targetType, object parameter, CultureInfo culture)
        {
            return default(object);
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return default(object);
        }
    }
}
