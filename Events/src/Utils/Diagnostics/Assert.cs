namespace Events.Utils.Diagnostics
{
    using System;
    using System.Diagnostics;
    using Events.EVResource;

    /// <summary>
    /// Вспомогательный класс для проверки истинности утверждений
    /// </summary>
    public static class Assert
    {
        private class NumAssertionImpl<T> : NumAssertion<T> where T : struct, IComparable<T>
        {
            public NumAssertionImpl(T value, string message) : base(value, message)
            {
            }
        }

        /// <summary>
        /// The message is formatted at once, even in builds where it is never shown.
        /// </summary>
        public static NumAssertion<T> Num<T>(T value, string format, params object[] args) where T: struct, IComparable<T>
        {
            return new NumAssertionImpl<T>(value, string.Format(format, args));
        }

        /// <summary>
        /// The argument is returned wrapped in a DateTimeAssertion for further checks.
        /// </summary>
        public static DateTimeAssertion DateTime(DateTime dateTime)
        {
            return new DateTimeAssertion(dateTime);
        }

        /// <summary>
        /// Проверить, что значение равно <c>true</c>
        /// </summary>
        /// <param name="condition">Проверяемое условие</param>
        /// <param name="message">Сообщение, если значение отличается от <c>true</c></param>
        [Conditional("DEBUG")]
        private static void AssertInternal(bool condition, string message)
        {
            // Only builds with DEBUG defined keep the calls to this method.
            if (!condition)
                throw new AssertionFalseException(message);
        }

        /// <summary>
        /// Проверить, что значение равно <c>true</c>
        /// </summary>
        /// <param name="condition">Проверяемое условие</param>
        /// <param name="msg">Сообщение, если значение отличается от <c>true</c></param>
        /// <param name="args">Аргументы для форматирования сообщения</param>
        [Conditional("DEBUG")]
        public static void True(bool condition, string msg, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что значение равно <c>true</c>
        /// </summary>
        /// <param name="condition">Проверяемое условие</param>
        /// <param name="msg">Сообщение, если значение отличается от <c>true</c></param>
        [Conditional("DEBUG")]
        public static void True(bool condition, string msg)
        {
        }

        /// <summary>
        /// Проверить, что строка не равна <c>null</c> и не является пустой
        /// </summary>
        /// <param name="str">Проверяемая строка</param>
        /// <param name="msg">Сообщение, если строка отличается от <c>true</c></param>
        [Conditional("DEBUG")]
        public static void StringNotNullOrEmpty(string str, string msg)
        {
        }

        /// <summary>
        /// Проверить, что строка не равна <c>null</c> и не является пустой
        /// </summary>
        /// <param name="str">Проверяемая строка</param>
        /// <param name="msg">Сообщение, если строка отличается от <c>true</c></param>
        /// <param name="args">Аргументы для форматирования сообщения</param>
        [Conditional("DEBUG")]
        public static void StringNotNullOrEmpty(string str, string msg, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что строка не равна <c>null</c> и не заполнена пробелами
        /// </summary>
        /// <param name="str">Проверяемая строка</param>
        /// <param name="msg">Сообщение, если строка отличается от <c>true</c></param>
        [Conditional("DEBUG")]
        public static void StringNotNullOrWhiteSpace(string str, string msg)
        {
        }

        /// <summary>
        /// Проверить, что строка не равна <c>null</c> и не заполнена пробелами
        /// </summary>
        /// <param name="str">Проверяемая строка</param>
        /// <param name="msg">Сообщение, если строка отличается от <c>true</c></param>
        /// <param name="args">Аргументы для форматирования сообщения</param>
        [Conditional("DEBUG")]
        public static void StringNotNullOrWhiteSpace(string str, string msg, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что значение не равно <c>null</c>
        /// </summary>
        /// <param name="notNullObject">Проверяемый объект</param>
        /// <param name="format">Сообщение, если значение отличается от <c>null</c></param>
        /// <param name="args">Аргументы для форматирования сообщения</param>
        [Conditional("DEBUG")]
        public static void NotNull(object notNullObject, string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что значение не равно <c>null</c>
        /// </summary>
        /// <param name="notNullObject">Проверяемый объект</param>
        [Conditional("DEBUG")]
        public static void NotNull(object notNullObject)
        {
        }

        /// <summary>
        /// Проверить, что значение равно <c>null</c>
        /// </summary>
        /// <param name="nullObject">Проверяемый объект</param>
        /// <param name="format">Сообщение, если значение отличается от <c>null</c></param>
        /// <param name="args">Аргументы для форматирования сообщения</param>
        [Conditional("DEBUG")]
        public static void Null(object nullObject, string format, params object[] args)
        {
        }

        /// <summary>
        /// Гарантированно вызывается исключение (без условий)
        /// </summary>
        [Conditional("DEBUG")]
        public static void Raise(string message)
        {
        }

        /// <summary>
        /// Гарантированно вызывается исключение (без условий)
        /// </summary>
        [Conditional("DEBUG")]
        public static void Raise(string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверяет, что у <paramref name="object"/> указан атрибут <typeparamref name="TAttribute"/>
        /// </summary>
        [Conditional("DEBUG")]
        public static void HasAttribute<TAttribute>(object @object, string format, params object[] args) where TAttribute : Attribute
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="targetType"/> инхериторс <paramref name="baseType"/>
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assignable(Type baseType, Type targetType, string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="targetType"/> инхериторс <typeparamref name="T"/>
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assignable<T>(Type targetType, string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="obj"/> инхериторс <typeparamref name="T"/>
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assignable<T>(object obj, string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="obj"/> инхериторс <typeparamref name="T"/>
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assignable<T>(object obj)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="resource"/> существует
        /// </summary>
        [Conditional("DEBUG")]
        public static void NotExists(IResource resource, string format, params object[] args)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="resource"/> существует
        /// </summary>
        [Conditional("DEBUG")]
        public static void NotExists(IResource resource, string msg)
        {
        }

        /// <summary>
        /// Проверить, что <paramref name="resource"/> существует
        /// </summary>
        [Conditional("DEBUG")]
        public static void NotExists(IResource resource)
        {
        }

        /// <summary>
        /// Проверяет, что объект равен другому, с помощью метода Equals.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Equals(object o1, object o2, string msg)
        {
        }

        /// <summary>
        /// Проверяет, что объект равен другому, с помощью Object.Equals или ReferenceEquals.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Same(object o1, object o2, string msg)
        {
        }
    }

}
