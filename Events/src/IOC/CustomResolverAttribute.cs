/*
 * Attaches a resolver Type to an interface declaration, allowing at most one per interface and not
 * passing it on to derived interfaces.
 */
using System;

namespace Events.IOC
{
    [AttributeUsage(AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
    sealed class CustomResolverAttribute : Attribute
    {
        public CustomResolverAttribute(Type resolverType)
        {
            this.ResolverType = resolverType;
        }

        public Type ResolverType { get; private set; }
    }
}
