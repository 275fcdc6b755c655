using System;
using System.Collections.Generic;

namespace Events.Utils.Threading
{
    /// <summary>
    /// A value that calls back whenever it is set to a different value.
    /// </summary>
    public class ObservableProperty<T>
    {
        private readonly Action<T> _onChanged;
        private T _value;

        public ObservableProperty(Action<T> onChanged, T defaultValue = default(T))
        {
            _onChanged = onChanged;
            _value = defaultValue;
        }

        /// <summary>
        /// The callback runs on the thread that sets the value.
        /// </summary>
        public T Value
        {
            get { return _value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                {
                    return;
                }
                _value = value;
                _onChanged?.Invoke(value);
            }
        }
    }
}
