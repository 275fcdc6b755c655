namespace Events.IOC
{
    using Events.AppSettings;
    using System;
    using System.Linq;

    /// <summary>
    /// Маркер класса для автоматического добавления в IOC контейнер.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class ImplementationAttribute : Attribute
    {
        /// <summary>
        /// More than one instance can be put on a class, and subclasses do not inherit it.
        /// </summary>
        public ImplementationAttribute()
            : base()
        {
        }

        /// <summary>
        /// Если true, при регистрации создается объект-заглушка.
        /// </summary>
        public bool Lazy { get; set; }

        /// <summary>
        /// Определяет lifetime для зарегистрированного типа.
        /// </summary>
        public Scope Scope { get; set; }


        /// <summary>
        /// Поддерживаемые приложения
        /// </summary>
        public ApplicationKind[] SupportedApplications { get; set; }

        /// <summary>
        /// Проверить что имплементация поддерживает указанное приложение
        /// </summary>
        public bool IsSupportsApplicationKind(ApplicationKind kind)
        {
            // A null list means the implementation applies to every application kind; an empty
            // array matches none.
            return SupportedApplications == null || SupportedApplications.Contains(kind);
        }
    }
}
