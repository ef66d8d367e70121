/*
 * Returns true when all bound values are non-null and equal to the first, or all are null; [1,1]
 * gives true, [1,null] false, and an empty array true.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace WpfControls
{
    public class MultiValueEqualityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return (values != null && values.All(o => o != null && o.Equals(values[0])))
            || (values != null && values.All(o => o == null));
        }

        /// <summary>
        /// One-way only, so two-way bindings cannot write back through it.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
