/*
 * Turns enum values into display names and caches each one in a static dictionary, one per TEnum
 * type. SetName stores a chosen name. GetName builds a missing name from the value's identifier on
 * first request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace WhizzEdit.Data.Enums
{
    internal static class EnumToNameHelper<TEnum>
    {
        private static Dictionary<TEnum, string> enum_to_name = new Dictionary<TEnum, string>();

        // sample: eSALUTE => SALUTE, eTalkToHim => Talk To Him, TALK_TO_HIM => Talk To Him
        private static string GenerateName(TEnum e)
        {
            string s = e.ToString();
            if (s[0] == 'e')
            {
                s = s.Substring(1);
                return Regex.Replace(s, "([a-z])([A-Z0-9])", "$1 $2");
            }
            else
            {
                return System.Globalization.CultureInfo.GetCultureInfo("EN").TextInfo.ToTitleCase(s.Replace('_', ' ').ToLower());
            }
        }

        internal static void SetName(TEnum e, string name)
        {
            enum_to_name[e] = name;
        }

        internal static string GetName(TEnum e)
        {
            // A name stored through SetName before the first GetName is used instead of a
            // generated one, and a later SetName still replaces a cached name.
            if (!enum_to_name.ContainsKey(e)) enum_to_name[e] = GenerateName(e); return enum_to_name[e];
        }
    }
}
