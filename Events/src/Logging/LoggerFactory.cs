/*
 * Builds tagged loggers that send every message to a log writer. LoggerFactory derives the tag
 * from a string, an object's runtime type or a Type, and appends generic argument names for types.
 * For the writer it asks the MvvmCross IoC container for an ILogWriter each time a logger is
 * created, and falls back to a shared private writer that forwards to MvxTrace. LoggerImpl adds
 * its tag and a level to each message and hands it to the writer it was built with. Its
 * Func<string> overloads build the text only when the level reaches the writer's MinLevel.
 * LoggerIocResolver lets the container inject an ILogger tagged with the type that receives it.
 */
using System;

using Events.IOC;
using Events.Services;
using Events.Utils;

using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace Events.Logging
{
    public static class LoggerFactory
    {
        private const string DefaultTag = "default";

        /// <summary>
        /// One shared instance, used by every logger created while no ILogWriter is registered in
        /// the container.
        /// </summary>
        private static readonly ILogWriter _defaultWriter = new DefaultWriter();

        /// <summary>
        /// Resolved on every call, so registering a writer later affects only loggers created
        /// afterwards; each logger keeps the writer it got.
        /// </summary>
        private static ILogWriter GetWriter()
        {
            ILogWriter result;
            if (!MvxUtils.SafeTryResolve<ILogWriter>(out result))
            {
                result = _defaultWriter;
            }
            return result;
        }

        private static ILogger CreateInternal(string tag)
        {
            // A null tag becomes "default", so CreateDefault and Create((string)null) give the
            // same tag.
            return new LoggerImpl(tag ?? DefaultTag, GetWriter());
        }

        public static ILogger Create(string tag)
        {
            return CreateInternal(tag);
        }

        /// <summary>
        /// Uses the runtime type, so a derived instance is tagged with the derived class name; a
        /// null argument throws NullReferenceException from GetType.
        /// </summary>
        public static ILogger Create(object tagclass)
        {
            return Create(tagclass.GetType(), true);
        }

        /// <summary>
        /// Example: typeof(Dictionary&lt;string, int&gt;) gives the tag "Dictionary`2&lt;String,
        /// Int32&gt;", because Type.Name keeps the arity suffix; with includeGenericTypes false it
        /// is just "Dictionary`2".
        /// </summary>
        public static ILogger Create(Type type, bool includeGenericTypes = true)
        {
            if (type == null) throw new ArgumentNullException("type");

            var genericArgs = type.GetGenericArguments();
            var genericArgsString = string.Empty;

            // includeGenericTypes is part of the loop condition, so false skips every argument and
            // leaves the string empty.
            for (int i = 0; i < genericArgs.Length && includeGenericTypes; i++)
            {
                genericArgsString += genericArgs[i].Name;
                if (i + 1 != genericArgs.Length)
                {
                    genericArgsString += ", ";
                }
            }

            // Angle brackets are added only when at least one argument name was appended;
            // non-generic types get the bare name.
            genericArgsString = (string.IsNullOrEmpty(genericArgsString)) ? string.Empty : "<" + genericArgsString + ">";

            return Create(type.Name + genericArgsString);
        }

        public static ILogger Create<T>()
        {
            return Create(typeof(T));
        }

        public static ILogger CreateDefault()
        {
            return CreateInternal(null);
        }

        /// <summary>
        /// Reports Debug as its minimum and traces every level at Diagnostic, so the level is not
        /// kept in the output.
        /// </summary>
        private class DefaultWriter : ILogWriter
        {
            public LogLevel MinLevel
            {
                get { return LogLevel.Debug; }
            }
            void ILogWriter.Write(LogLevel lvl, string tag, string message)
            {
                MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, tag, message);
            }
        }
    }

    internal sealed class LoggerImpl : ILogger
    {
        private readonly string _tag;
        private readonly ILogWriter _writer;

        public LoggerImpl(string tag, ILogWriter writer)
        {
            _tag = tag;
            _writer = writer;
        }

        string ILogger.Tag
        {
            get { return _tag; }
        }

        void ILogger.Verbose(string message)
        {
            _writer.Write(LogLevel.Verbose, _tag, message);
        }

        void ILogger.Verbose(string format, params object[] args)
        {
            _writer.Write(LogLevel.Verbose, _tag, string.Format(format, args));
        }

        void ILogger.Debug(string message)
        {
            _writer.Write(LogLevel.Debug, _tag, message);
        }

        void ILogger.Debug(string format, params object[] args)
        {
            _writer.Write(LogLevel.Debug, _tag, string.Format(format, args));
        }

        void ILogger.Info(string message)
        {
            _writer.Write(LogLevel.Info, _tag, message);
        }

        void ILogger.Info(string format, params object[] args)
        {
            _writer.Write(LogLevel.Info, _tag, string.Format(format, args));
        }

        void ILogger.Warning(string message)
        {
            _writer.Write(LogLevel.Warning, _tag, message);
        }

        void ILogger.Warning(string format, params object[] args)
        {
            _writer.Write(LogLevel.Warning, _tag, string.Format(format, args));
        }

        void ILogger.Error(string message)
        {
            _writer.Write(LogLevel.Error, _tag, message);
        }

        void ILogger.Error(string format, params object[] args)
        {
            _writer.Write(LogLevel.Error, _tag, string.Format(format, args));
        }

        void ILogger.Error(Exception ex)
        {
            _writer.Write(LogLevel.Error, _tag, CreateMessageForException(ex));
        }

        void ILogger.Error(string message, Exception ex)
        {
            _writer.Write(LogLevel.Error, _tag, message + "\nException: " + CreateMessageForException(ex));
        }

        /// <summary>
        /// Example: an outer A("x") wrapping B("y") wrapping C("z") gives "A: x", then a line "
        /// [B: y", then a line "     [C: z]]". Each nesting level indents two more spaces, and all
        /// closing brackets are appended once at the end, one per inner exception.
        /// </summary>
        private static string CreateMessageForException(Exception ex)
        {
            var message = new System.Text.StringBuilder();
            message.AppendFormat("{0}: {1}", ex.GetType().FullName, ex.Message);

            var innerException = ex.InnerException;
            int level = 0;
            while (innerException != null)
            {
                message.AppendLine();
                message.Append(' ', (level + 1) * 2);
                message.AppendFormat(" [{0}: {1}", innerException.GetType().FullName, innerException.Message);

                innerException = innerException.InnerException;
                level++;
            }
            // Skipped when there is no inner exception, so the plain "Type: message" form has no
            // bracket.
            if (level > 0)
            {
                message.Append(']', level);
            }
            return message.ToString();
        }

        void ILogger.Verbose(Func<string> message)
        {
            Write(LogLevel.Verbose, message);
        }

        void ILogger.Debug(Func<string> message)
        {
            Write(LogLevel.Debug, message);
        }

        void ILogger.Info(Func<string> message)
        {
            Write(LogLevel.Info, message);
        }

        /// <summary>
        /// The delegate runs only when lvl is at or above the writer's MinLevel, so costly messages
        /// below that threshold are never built; this depends on LogLevel values being ordered by
        /// severity.
        /// </summary>
        private void Write(LogLevel lvl, Func<string> msg)
        {
            if (lvl >= _writer.MinLevel)
            {
                _writer.Write(lvl, _tag, msg());
            }
        }
    }

    /// <summary>
    /// Hooks into container resolution so that a constructor parameter of type ILogger gets a
    /// logger tagged with targetType, the type being constructed.
    /// </summary>
    internal sealed class LoggerIocResolver : ICustomResolver
    {
        object ICustomResolver.Resolve(Type toResolve, Type targetType)
        {
            // Any other requested type is refused with an IoC exception, not passed on.
            if (toResolve != typeof(ILogger)) throw new MvxIoCResolveException("LoggerIocResolver can resolve only ILogger type");

            return LoggerFactory.Create(targetType);
        }
    }
}
