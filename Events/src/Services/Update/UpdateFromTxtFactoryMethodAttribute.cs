namespace Events.Services.Update
{
    #region usings

    using System;

    #endregion

    /// <summary>
    /// Use this attribute for static method witch accept single string as parameter and return <see cref="IUpdate"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class UpdateFromTxtFactoryMethodAttribute : Attribute
    {
    }
}
