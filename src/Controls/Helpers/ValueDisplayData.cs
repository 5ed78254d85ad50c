/*
 * Pairs a value with the object shown for it and builds arrays of such pairs, either from an array
 * through a converter or from an enum type. FromEnumType gets each display object by reflection,
 * calling the non-public static generic Misc.EnumToName closed over the enum type.
 * GetMaxDisplayWidth measures the widest display text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WhizzEdit.Controls.Helpers
{
	internal struct ValueDisplayData
	{
		public static ValueDisplayData[] FromValuesArray(Array values, Converter<object, object> to_display_converter)
		{
			ValueDisplayData[] result = new ValueDisplayData[values.Length];

			for (int i = 0; i < values.Length; i++)
			{
				object value = values.GetValue(i);
				object display = to_display_converter(value);

				result[i] = new ValueDisplayData(value, display);
			}

			return result;
		}

		public static ValueDisplayData[] FromEnumType(Type enum_type)
		{
			Array values = Enum.GetValues(enum_type);
			// Misc must declare a static non-public method with this name. Otherwise GetMethod
			// yields null and the MakeGenericMethod call throws.
			MethodInfo mi = typeof(Misc).GetMethod("EnumToName", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(enum_type);

			return ValueDisplayData.FromValuesArray(values, new Converter<object, object>(delegate(object value)
			{
				return mi.Invoke(null, new object[] { value });
			}));
		}

		public static int GetMaxDisplayWidth(ValueDisplayData[] data_source, Font font)
		{
			// Starting at -1 means an empty array reports -1, not a width.
			int max_width = -1;

			for (int i = 0; i < data_source.Length; i++)
			{
				// Display must not be null here, or ToString throws. A column's font is null until
				// a grid holds it; Mono, unlike Windows, needs a font to measure with.
				int width = TextRenderer.MeasureText(data_source[i].Display.ToString(), font ?? Control.DefaultFont).Width;

				if (width > max_width)
					max_width = width;
			}
			return max_width;
		}



		public ValueDisplayData(object value, object display)
		{
			this.value = value;
			this.display = display;
		}

		public object Value
		{
			get { return this.value; }
		}
		private object value;

		public object Display
		{
			get { return this.display; }
		}
		private object display;
	}
}
