/*
 * Maps enum values to display strings and back. The names array holds one string per value, in the
 * order Enum.GetValues returns them, so a value and its description share an index. The type
 * constructor and the _Enum setter rebuild the array; the parameterless constructor leaves it null
 * until _Enum is set. GetName reads DisplayNameAttribute instead.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace WpfControls.MakeupExtensions
{
	public class EnumDescConverter
	{
		string[] names;
		Type _enum;

		public EnumDescConverter()
		{
		}

		public EnumDescConverter(Type aEnum)
		{
			_enum = aEnum;
			names = GetNames(aEnum);
		}

		public string[] Names { get => names; }

		public Type _Enum
		{
			get => _enum;
			set
			{
				_enum = value;
				names = GetNames(_enum);
			}
		}

		public string ToDescription(Enum aValue)
		{
			// A value the enum does not define gives index -1, and the array access then throws.
			return names[Array.IndexOf(Enum.GetValues(_enum), Enum.ToObject(_enum, aValue))];
		}

		public string ToDescription(object aValue)
		{
			if(aValue == null)
			{
				return null;
			}
			try
			{
				return names[Array.IndexOf(Enum.GetValues(_enum), Enum.ToObject(_enum, aValue))];
			}
			catch
			{
				// Any failure, such as an undefined value or an argument of the wrong type,
				// becomes null.
				return null;
			}
		}

		public Enum FromDescription(string aValue)
		{
			// If two values share a description, the first one wins. An unknown string gives -1,
			// and GetValue then throws.
			var i = Array.IndexOf(names, aValue);
			return (Enum)Enum.GetValues(_enum).GetValue(i);
		}

		public static string[] GetNames(Type aEnum)
		{
			var vals = Enum.GetValues(aEnum);
			var nms = new string[vals.Length];
			var i = 0;
			foreach (Enum item in vals)
			{
				var att = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
				// A field without DescriptionAttribute falls back to its constant name, so a
				// member Red yields "Red".
				nms[i++] = att == null ? item.ToString() : ((DescriptionAttribute)att).Description;
			}
			return nms;
		}

		public static string GetName(object value)
		{
			if (value != null)
			{
				// If ToString is not a field name of the value's type, the value's ToString text
				// is returned.
				var field = value.GetType().GetField(value.ToString());
				if (field != null)
				{
					var att = field.GetCustomAttributes(typeof(DisplayNameAttribute), false).FirstOrDefault();
					if (att is DisplayNameAttribute name)
					{
						return name.DisplayName;
					}
				}
				return value.ToString();
			}
			return null;
		}
	}
}
