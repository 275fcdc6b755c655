/*
 * Extends the MvvmCross visibility converter so that any collection, a string included, counts as
 * true only when it has at least one element. Other values fall back to the base rule.
 */
using System;
using System.Collections;

using MvvmCross.Platform.Converters;
using Convert = System.Convert;
using MvvmCross.Plugins.Visibility;
using Events.ValuesConversion;

namespace Events
{
	[ValueConverter("Visibility")]
	public class VisibilityValueConverter : MvxVisibilityValueConverter
	{
		protected override bool IsATrueValue (object value, object parameter, bool defaultValue)
		{
            if (value is IEnumerable)
            {
                var enumerator = ((IEnumerable)value)?.GetEnumerator();
                return enumerator != null && enumerator.MoveNext(); 
            }

            return base.IsATrueValue (value, parameter, defaultValue);
		}
	}
}
