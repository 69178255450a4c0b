using System;

namespace CustomLogger
{
    /// <summary>
    /// The logging surface the parts call: each call takes any values, which are written as one
    /// line; an Exception among them is logged with its stack trace.
    /// </summary>
    public interface ILogger
    {
        void Debug(params object[] args);
        void Error(params object[] args);
        void Warn(params object[] args);
    }

    /// <summary>Which logger a part asks for. Every kind logs through NLog.</summary>
    public enum LoggerType
    {
        Default,
        NLOG,
        File,
        MyLogger
    }
}
