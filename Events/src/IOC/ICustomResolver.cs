using System;

namespace Events.IOC
{
    /// <summary>
    /// Builds a constructor argument whose type carries <see cref="CustomResolverAttribute"/>.
    /// </summary>
    public interface ICustomResolver
    {
        /// <summary>
        /// Returns the instance of toResolve to pass to the constructor of targetType.
        /// </summary>
        object Resolve(Type toResolve, Type targetType);
    }
}
