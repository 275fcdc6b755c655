namespace Events.IOC
{
    /// <summary>
    /// Lifetime of a type registered through <see cref="ImplementationAttribute"/>. Only Prototype
    /// yields a new instance on every resolve; every other scope is registered as a singleton.
    /// </summary>
    public enum Scope
    {
        Default = 0,
        Singleton = 1,
        Prototype = 2,
        /// <summary>
        /// Misspelled name of Singleton used by some platform classes.
        /// </summary>
        Singletone = Singleton,
        /// <summary>
        /// One instance per lifetime scope; the app has a single scope.
        /// </summary>
        LifetimeScope = 3,
        /// <summary>
        /// One instance per conference scope; the app has a single scope, built on first resolve (lazy).
        /// </summary>
        Conference = 4,
    }
}
