using System;
using Events.Utils;
using MvvmCross.Platform;

namespace Events.Services
{
    /// <summary>
    /// Static logging facade. Every overload narrows its tag to a string and forwards to the
    /// resolved Logger.
    /// </summary>
    [Obsolete("Use ILogger injection or LoggerFactory")]
    public static class Log
    {
        private static readonly Object _lazyInitSyncCtx = new Object();
        private static Logger _logger;

        /// <summary>
        /// The Logger is resolved from the container on first use, with a second null check inside
        /// the lock so only one resolve is stored.
        /// </summary>
        private static Logger Logger
        {
            get
            {
                if (null == _logger)
                    lock (_lazyInitSyncCtx)
                        if (null == _logger)
                            _logger = Mvx.Resolve<Logger>();

                return _logger;
            }
        }

        public static void Error(String tag, String templ, params Object[] args)
        {
            // templ is expanded with args before logging, so a null templ fails here.
            Error(tag, templ.Apply(args));
        }

        public static void Error(String tag, String msg)
        {
            Logger.Error(tag, msg);
        }

        public static void Error(String tag, Exception ex)
        {
            // The full ToString is logged, including the stack trace, unlike Logger.Error(tag,
            // Exception), which logs only the message.
            Logger.Error(tag, ex.ToString());
        }

        public static void Warning(String tag, String templ, params Object[] args)
        {
            Warning(tag, templ.Apply(args));
        }

        public static void Warning(String tag, String msg)
        {
            Logger.Warning(tag, msg);
        }

        public static void Info(String tag, String templ, params Object[] args)
        {
            Info(tag, templ.Apply(args));
        }

        public static void Info(String tag, String msg)
        {
            Logger.Info(tag, msg);
        }

        public static void Verbose(String tag, String templ, params Object[] args)
        {
            Verbose(tag, templ.Apply(args));
        }

        public static void Verbose(String tag, String msg)
        {
            Logger.Verbose(tag, msg);
        }

        public static void Debug(String tag, String templ, params Object[] args)
        {
            Debug(tag, templ.Apply(args));
        }

        public static void Debug(String tag, String msg)
        {
            Logger.Debug(tag, msg);
        }

        public static void Error(Object tag, String templ, params Object[] args)
        {
            // An object tag becomes its runtime type, then that type's simple name.
            Error(tag.GetType(), templ, args);
        }

        public static void Error(Object tag, String msg)
        {
            Error(tag.GetType(), msg);
        }

        public static void Error(Object tag, Exception ex)
        {
            // A null tag throws NullReferenceException at GetType.
            Error(tag.GetType(), ex.ToString());
        }

        public static void Warning(Object tag, String templ, params Object[] args)
        {
            Warning(tag.GetType(), templ, args);
        }

        public static void Warning(Object tag, String msg)
        {
            Warning(tag.GetType(), msg);
        }

        public static void Info(Object tag, String templ, params Object[] args)
        {
            Info(tag.GetType(), templ, args);
        }

        public static void Info(Object tag, String msg)
        {
            Info(tag.GetType(), msg);
        }

        public static void Verbose(Object tag, String templ, params Object[] args)
        {
            Verbose(tag.GetType(), templ, args);
        }

        public static void Verbose(Object tag, String msg)
        {
            Verbose(tag.GetType(), msg);
        }

        public static void Debug(Object tag, String templ, params Object[] args)
        {
            Debug(tag.GetType(), templ, args);
        }

        public static void Debug(Object tag, String msg)
        {
            Debug(tag.GetType(), msg);
        }

        /// <summary>
        /// The simple type name is used, so same-named types in different namespaces share a tag.
        /// </summary>
        public static void Error(Type tag, String templ, params Object[] args)
        {
            Error(tag.Name, templ, args);
        }

        public static void Error(Type tag, String msg)
        {
            Error(tag.Name, msg);
        }

        public static void Error(Type tag, Exception ex)
        {
            Error(tag.Name, ex.ToString());
        }

        public static void Warning(Type tag, String templ, params Object[] args)
        {
            Warning(tag.Name, templ, args);
        }

        public static void Warning(Type tag, String msg)
        {
            Warning(tag.Name, msg);
        }

        public static void Info(Type tag, String templ, params Object[] args)
        {
            Info(tag.Name, templ, args);
        }

        public static void Info(Type tag, String msg)
        {
            Info(tag.Name, msg);
        }

        public static void Verbose(Type tag, String templ, params Object[] args)
        {
            Verbose(tag.Name, templ, args);
        }

        public static void Verbose(Type tag, String msg)
        {
            Verbose(tag.Name, msg);
        }

        public static void Debug(Type tag, String templ, params Object[] args)
        {
            Debug(tag.Name, templ, args);
        }

        public static void Debug(Type tag, String msg)
        {
            Debug(tag.Name, msg);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Error<T>(String templ, params Object[] args)
        {
            Error(typeof(T), templ, args);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Error<T>(String msg)
        {
            Error(typeof(T), msg);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Error<T>(Exception ex)
        {
            Error(typeof(T), ex.ToString());
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Warning<T>(String templ, params Object[] args)
        {
            Warning(typeof(T), templ, args);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Warning<T>(String msg)
        {
            Warning(typeof(T), msg);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Info<T>(String templ, params Object[] args)
        {
            Info(typeof(T), templ, args);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Info<T>(String msg)
        {
            Info(typeof(T), msg);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Verbose<T>(String templ, params Object[] args)
        {
            Verbose(typeof(T), templ, args);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Verbose<T>(String msg)
        {
            Verbose(typeof(T), msg);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Debug<T>(String templ, params Object[] args)
        {
            Debug(typeof(T), templ, args);
        }

        ///<summary>
        ///Log method with class as category. Class should be generic parameter.
        ///</summary>
        public static void Debug<T>(String msg)
        {
            Debug(typeof(T), msg);
        }
    }
}
