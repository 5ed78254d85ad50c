/*
 * Holds either a named enum member or a custom value of another type. The enum's default member
 * marks the custom case.
 */
using System;
using System.ComponentModel;

namespace WhizzEdit.Data.Types {
	public struct CustomizableValue<TEnum, TCustom> {
		TEnum value;
		TCustom custom_value;

		public CustomizableValue(TEnum value, TCustom custom_value) {
			this.value = value;
			this.custom_value = custom_value;
		}

		public CustomizableValue(string str) {
			// The name check is case-sensitive on the upper-cased string, so only all-upper-case
			// member names match; "auto" matches a member named AUTO. Parse then ignores case.
			if (Enum.IsDefined(typeof(TEnum), str.ToUpper())) {
				value = (TEnum)Enum.Parse(typeof(TEnum), str, true);
				custom_value = default(TCustom);
			} else {
				value = default(TEnum);
				custom_value = (TCustom)TypeDescriptor.GetConverter(typeof(TCustom)).ConvertFromString(str);
			}
		}

		/// <summary>
		/// True whenever Value is the default member, including when that member was given
		/// explicitly.
		/// </summary>
		public bool IsCustom {
			get { return value.Equals(default(TEnum)); }
		}

		public TEnum Value {
			get { return value; }
		}

		public TCustom CustomValue {
			get { return custom_value; }
		}

		public override string ToString() {
			if (IsCustom)
				return Convert.ToString(CustomValue);
			else
				return Value.ToString();
		}
	}
}
