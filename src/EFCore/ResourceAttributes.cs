/*
 * Attribute text is read by name from a static string property of a resource class when the
 * attribute is built, and descriptions are read back from types.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using WpfControls.MakeupExtensions;

namespace EFCore
{
	/// <summary>  Display name read from a string of a resource class  </summary>
	public class DisplayNameResAttribute : DisplayNameAttribute
	{
		public DisplayNameResAttribute(Type aResourceType, string aName) : base(TypeExtensions.GetResource(aResourceType, aName))
		{
		}
	}

	/// <summary>  Description read from a string of a resource class  </summary>
	public class DescriptionResAttribute : DescriptionAttribute
	{
		public DescriptionResAttribute(Type aResourceType, string aName) : base(TypeExtensions.GetResource(aResourceType, aName))
		{
		}
	}

	public static class TypeExtensions
	{
		public static string GetDisplayName(this Type aType)
		{
			return DisplayNameProvider.GetDisplayName(aType);
		}

		public static string GetDescription(this Type aType)
		{
			var lAttribute = aType.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault() as DescriptionAttribute;
			// Inherited attributes count, and with none an empty string is returned rather than
			// null.
			return lAttribute == null ? string.Empty : lAttribute.Description;
		}

		internal static string GetResource(Type aResourceType, string aName)
		{
			// Non-public static properties are found too, and a value that is not a string yields
			// null.
			return aResourceType.GetProperty(aName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) as string;
		}
	}
}
