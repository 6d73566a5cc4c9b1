/*
 * Converts INI values between text and int or list-of-string forms.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UI
{
    class IniConfigurationParserFormatter
    {
        public static int StringToInt(string value)
        {
            return int.Parse(value);
        }

        public static string IntToString(int value)
        {
            return value.ToString();
        }

        public static List<string> StringToListOfStrings(string value)
        {
            // Drops the first and last characters, then splits on commas without trimming. So
            // "[a,b]" gives a and b, "[a, b]" gives a and " b", and "[]" gives one empty string.
            // Text shorter than two characters throws.
            return Regex.Split(value.Substring(1, value.Length - 2), ",").ToList();
        }

        public static string ListOfStringsToString(List<string> value)
        {
            return "[" + string.Join(",", value) + "]";
        }
    }
}
