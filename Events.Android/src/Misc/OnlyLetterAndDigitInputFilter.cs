/*
 * Rejects any typed or pasted text that contains a character that is not a letter or digit, for
 * use in an Android EditText filter chain.
 */
using Android.Runtime;
using Android.Text;

namespace Events.Android.Misc
{
	internal sealed class OnlyLetterAndDigitInputFilter : Java.Lang.Object, IInputFilter	
	{
		static readonly Java.Lang.String EmptyJavaString = new Java.Lang.String(string.Empty); 

		/// <summary>
		/// Under the Android IInputFilter contract, returning null keeps the inserted range
		/// source[start, end) and returning an empty string drops all of it. Pasting "ab-1"
		/// therefore inserts nothing, while "ab1" is accepted.
		/// </summary>
		public Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			for (int i = start; i < end; i++)
			{
				if (!char.IsLetterOrDigit (source.CharAt (i))) 
				{ 
					return EmptyJavaString;
				}
			}

			return null; 
		}
	}
}
