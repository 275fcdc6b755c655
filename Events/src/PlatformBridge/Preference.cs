/*
 * Holds a preference key and its value, storing the value as the string from ToString, and offers
 * explicit casts to numeric, char, bool, DateTime and string types. Every cast except the string
 * one goes through Convert, which returns a fallback instead of throwing when the value is absent
 * or doesn't parse.
 */
using System;
using System.Diagnostics;

namespace Events.PlatformBridge
{
    [DebuggerDisplay("[Preference {Key}={Value}]")]
    public class Preference
    {
        private const string KeyUnused = "__UNUSED__";

        /// <summary>
        /// Matches the shape of the framework TryParse methods, so short.TryParse, int.TryParse and
        /// the others can be passed as method groups.
        /// </summary>
        private delegate bool TryParser<T>(string value, out T result);

        private readonly string _key;
        private readonly string _value;

        public Preference(string key, object value)
        {
            _key = key;
            // A null value stays null, which HasValue reports and which Convert turns into the
            // fallback.
            _value = value != null ? value.ToString() : null;
        }

        public string Key => _key;

        public string Value => _value;

        public bool HasValue => _value != null;

        /// <summary>
        /// Returns the parsed value, or defaultValue when the value is null or the parser rejects
        /// it. For example, "42" cast to int gives 42, while "abc" or null gives 0.
        /// </summary>
        private static T Convert<T>(Preference @this, TryParser<T> tryParser, T defaultValue = default(T))
        {
            T result;
            if (@this._value != null && tryParser(@this._value, out result))
            {
                return result;
            }
            else
            {
                return defaultValue;
            }
        }

        public static explicit operator short(Preference @this)
        {
            // Text outside the type's range, such as "70000" for short, fails TryParse and yields
            // 0 rather than an overflow exception.
            return Convert<short>(@this, short.TryParse, 0);
        }

        public static explicit operator int(Preference @this)
        {
            return Convert<int>(@this, int.TryParse, 0);
        }

        public static explicit operator long(Preference @this)
        {
            return Convert<long>(@this, long.TryParse, 0);
        }

        public static explicit operator ushort(Preference @this)
        {
            return Convert<ushort>(@this, ushort.TryParse, 0);
        }

        public static explicit operator uint(Preference @this)
        {
            return Convert<uint>(@this, uint.TryParse, 0);
        }

        public static explicit operator ulong(Preference @this)
        {
            return Convert<ulong>(@this, ulong.TryParse, 0);
        }

        public static explicit operator float(Preference @this)
        {
            return Convert<float>(@this, float.TryParse, 0);
        }

        public static explicit operator double(Preference @this)
        {
            return Convert<double>(@this, double.TryParse, 0);
        }

        public static explicit operator string(Preference @this)
        {
            // Returns the raw stored string without parsing, so it is null when the preference has
            // no value.
            return @this._value;
        }

        public static explicit operator char(Preference @this)
        {
            // char.TryParse accepts only a one-character string, so anything else gives the
            // default '\0'.
            return Convert<char>(@this, char.TryParse);
        }

        public static explicit operator bool(Preference @this)
        {
            return Convert<bool>(@this, bool.TryParse, false);
        }

        public static explicit operator DateTime(Preference @this)
        {
            // With no explicit fallback, a missing or unparsable value gives DateTime.MinValue.
            return Convert<DateTime>(@this, DateTime.TryParse);
        }
    }
}
