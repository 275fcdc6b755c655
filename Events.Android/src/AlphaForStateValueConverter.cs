/*
 * Maps a bound boolean to an alpha value for MvvmCross bindings, using 1 for true and 0 for false
 * unless the converter parameter overrides them. Convert reparses the parameter on every call
 * through ParseParam, which returns either the shared default pair or a fresh pair built from it.
 */
using System;
using System.Globalization;
using Events.ValuesConversion;
using MvvmCross.Platform.Converters;

namespace Events.Android. ValuesConversion
{
    [ValueConverter("AlphaForState")]
    internal sealed class AlphaForStateValueConverter : MvxValueConverter<bool, float>
    {
        /// <summary>
        /// Default pair used when there is no parameter, and the starting point for any key the
        /// parameter leaves out.
        /// </summary>
        private static readonly AlphaForStateValues _defaultAlphaValues = new AlphaForStateValues(trueValue: 1f, falseValue: 0f);
        public AlphaForStateValueConverter() { }

        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var alphaValues = ParseParam(parameter);

            return value ? alphaValues.TrueValue : alphaValues.FalseValue;
        }

        private AlphaForStateValues ParseParam(object param)
        {
            var paramString = param != null ? param.ToString() : null;
            if (paramString != null)
            {
                // The parameter is a space-separated list of key=value tokens; for example
                // "false=0.3" yields 1 for true and 0.3 for false.
                var vals = paramString.Split(' ');

                var trueVal = _defaultAlphaValues.TrueValue;
                var falseVal = _defaultAlphaValues.FalseValue;

                foreach (var val in vals)
                {
                    var pair = val.Split('=');

                    float v;
                    // Tokens without exactly one '=' or with a value that fails to parse are
                    // skipped; values are parsed with the invariant culture, so '.' is the decimal
                    // separator.
                    if (pair.Length == 2 && float.TryParse(pair[1], NumberStyles.Any, CultureInfo.InvariantCulture, out v))
                    {
                        // Keys are matched case-sensitively, any other key is ignored, and a later
                        // token for the same key overwrites an earlier one.
                        if ("true".Equals(pair[0]))
                        {
                            trueVal = v;
                        }
                        else if ("false".Equals(pair[0]))
                        {
                            falseVal = v;
                        }
                    }
                }
                return new AlphaForStateValues(trueVal, falseVal);
            }

            return _defaultAlphaValues;
        }

        #region Nested

        private struct AlphaForStateValues
        {
            public readonly float TrueValue;
            public readonly float FalseValue;

            public AlphaForStateValues(float trueValue, float falseValue)
            {
                TrueValue = trueValue;
                FalseValue = falseValue;
            }
        }

        #endregion
    }
}
