using System;
using System.Linq;
using System.Reflection;
using NLog;

namespace CustomLogger
{
    /// <summary>
    /// Hands out loggers backed by NLog. Where no NLog.config is found, NLog writes nothing; a
    /// program may ship one to route the lines to a file.
    /// </summary>
    public class MyLogFactory
    {
        static readonly MyLogFactory m_instance = new MyLogFactory();

        /// <summary>Every LoggerType logs through NLog, so one factory serves them all.</summary>
        public static MyLogFactory GetInstance(LoggerType type)
        {
            return m_instance;
        }

        public ILogger GetLogger(Assembly assembly, Type type)
        {
            return new NLogLogger(LogManager.GetLogger(assembly.GetName().Name + "." + type.Name));
        }

        class NLogLogger : ILogger
        {
            readonly Logger m_logger;

            public NLogLogger(Logger logger)
            {
                m_logger = logger;
            }

            public void Debug(params object[] args) { Write(LogLevel.Debug, args); }
            public void Error(params object[] args) { Write(LogLevel.Error, args); }
            public void Warn(params object[] args) { Write(LogLevel.Warn, args); }

            void Write(LogLevel level, object[] args)
            {
                Exception ex = args.OfType<Exception>().FirstOrDefault();
                string text = string.Join(" ", args.Where(a => !(a is Exception)).Select(a => Convert.ToString(a)));
                m_logger.Log(level, ex, text);
            }
        }
    }
}
