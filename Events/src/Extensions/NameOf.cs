namespace Events.Extensions
{
    using global::System;
    using global::System.Linq.Expressions;

    /// <summary>
    /// Nameof operator emulate extension. Simple and easy way to remove all "magic string" in your 
    /// code and simplify refactoring process. 
    /// </summary>
    public static class NameOf
    {
        /// <summary>
        /// Each overload returns the name of the property accessed in the lambda, so renames are
        /// caught by the compiler.
        /// </summary>
        public static string Property<T>(this Expression<Func<T>> exp)
        {
            return PropertyExtensions.GetPropertyName(exp);
        }

        public static string Property<TObject, TResult>
            (this Expression<Func<TObject, TResult>> exp)
        {
            return PropertyExtensions.GetPropertyName<TObject, TResult>(exp);
        }

        public static string Property<TObject>
            (this Expression<Func<TObject, object>> exp)
        {
            return PropertyExtensions.GetPropertyName<TObject>(exp);
        }
    }
}
