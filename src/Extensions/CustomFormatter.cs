/*
 * Format provider that, for the ":" format specifier, replaces every "|" in the value with ":";
 * any other format returns the plain ToString result.
 */
using System;

namespace CydaVik.Extensions
{
    public class CustomFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type type) => this;

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var value = arg.ToString();
            if (format == ":")
                return value.Replace("|", ":");
            return value;
        }
    }
}
