/*
 * A text watcher that deletes disabled characters from the editable after each change. Its only
 * factory blocks the newline, so pasted text that contains line breaks is joined into one line.
 */
using System.Linq;
using Android.Text;
using Java.Lang;


namespace Events.Android.Utils
{
    public sealed class EditTextDisableCharacters : Object, ITextWatcher, INoCopySpan
    {
        private readonly char[] _disabledChars;

        private EditTextDisableCharacters(params char[] disabledChars)
        {
            _disabledChars = disabledChars;
        }

        public static ITextWatcher CreateNewLineDisabledListener()
        {
            return new EditTextDisableCharacters('\n');
        }

        void ITextWatcher.AfterTextChanged(IEditable s)
        {
            // Scans from the end. For "a\nb\n", this pass removes index 3, and the nested call
            // then removes index 1.
            for (int i = s.Length(); i > 0; i--)
            {
                char currentValue = s.SubSequenceFormatted(i - 1, i).ToString()[0];
                if (_disabledChars.Any(c => c == currentValue))
                {
                    // Replace inside AfterTextChanged calls this watcher again; the nested pass
                    // removes any remaining characters, so this pass ends here.
                    s.Replace(i - 1, i, string.Empty);
                    return;
                }
            }
        }

        void ITextWatcher.BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        void ITextWatcher.OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
}
