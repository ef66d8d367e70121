using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace WpfControls
{
	/// <summary>  Converter from scale to string presentation  </summary>
	public class SRConverter : IValueConverter
	{
		/// <summary>  Predefined values  </summary>
		public static Double[] PredefinedValues { get; private set; } = new double[] { 1.5, 1.25, 1, 0.75, 0.5, -1 };

		/// <summary>  All values converted to the string  </summary>
		public static IEnumerable<String> ConvertedPV
		{
			get
			{
				List<String> lResult = new List<String>();
				SRConverter lConverter = new SRConverter();
				// Items follow PredefinedValues order, so the automatic entry is last.
				PredefinedValues.ToList().ForEach((t) => { lResult.Add(lConverter.Convert(t, null, null, null).ToString()); });
				return lResult;
			}
		}

		public SRConverter() { }

		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;

			// -1 marks automatic scaling; its text shows the computed scale, e.g. work area 1366
			// px wide gives 0.85, shown as 85 %.
			if (value.Equals(-1.0))
			{
				return $"{Properties.Resources.Auto} ({ScreenResolutionHandler.Current.GetAutoscale() * 100} %)";
			}
			else
			{
				return $"{(System.Convert.ToDouble(value) * 100)} %";
			}
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;

			// A double is taken as a percentage: 125 becomes 1.25.
			if (value.GetType().Equals(typeof(double)))
			{
				return System.Convert.ToDouble(value) / 100;
			}
			else if (value.GetType().Equals(typeof(string)))
			{
				//  Если строка содержит слово авто, то значит масштабирование авто
				if (value.ToString().Contains(Properties.Resources.Auto))
					return -1;

				//  Если это какая-то другая строка, то парсим ее и выковыриваем оттуда число
				value = Regex.Match(System.Convert.ToString(value), @"\d+").Value;
				if (!string.IsNullOrEmpty(value.ToString()))
					return System.Convert.ToDouble(value) / 100;
			}
			// Anything that cannot be read falls back to -1, which means automatic.
			return -1;
		}
	}
}
