/*
 * Resolves a display label for a type or one of its properties: the DisplayNameAttribute text when
 * the member has one, otherwise the member's own name. The instance constructor captures only the
 * runtime type of the object it is given. ProvideValue branches on _Type and PropertyName, and
 * GetDisplayName repeats the type-level lookup for code outside XAML.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Markup;

namespace WpfControls.MakeupExtensions
{
	public class DisplayNameProvider : MarkupExtension
	{
		public DisplayNameProvider()
		{
		}

		public DisplayNameProvider(object aInstance, string aPropertyName)
		{
			if (aInstance != null)
			{
				_Type = aInstance.GetType();
			}
			PropertyName = aPropertyName;
		}

		public Type _Type { get; set; }
		public string PropertyName { get; set; }
		public string EmptyValue { get; set; }

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// With no type, EmptyValue is returned as is, so the result is null unless it was set.
			if (_Type == null)
			{
				return EmptyValue;
			}
			if (PropertyName == null)
			{
				var v = _Type.GetCustomAttributes(typeof(DisplayNameAttribute), true).FirstOrDefault();
				if (v is DisplayNameAttribute aName)
				{
					return aName.DisplayName;
				}
				return _Type.Name;
			}
			var p = _Type.GetProperty(PropertyName);
			// An unknown property name yields the formatted PropertyNotFound_F2 text instead of an
			// exception.
			if(p == null)
			{
				return string.Format(Properties.Resources.PropertyNotFound_F2, PropertyName, _Type.Name);
			}
			var att = p.GetCustomAttributes(typeof(DisplayNameAttribute), true).FirstOrDefault();
			if (att is DisplayNameAttribute a)
			{
				return a.DisplayName;
			}
			return p.Name;
		}

		public static string GetDisplayName(Type aType)
		{
			var v = aType.GetCustomAttributes(typeof(DisplayNameAttribute), true).FirstOrDefault();
			if (v is DisplayNameAttribute aName)
			{
				return aName.DisplayName;
			}
			return aType.Name;
		}
	}
}
