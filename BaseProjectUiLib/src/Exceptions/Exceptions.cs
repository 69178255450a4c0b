/*
 * Two exception types that only forward a message to Exception, letting callers catch version and
 * configuration errors separately.
 */
using System;

namespace BaseProjectUiLib.Exceptions
{
    public class InvalidVersionException : Exception
    {
        public InvalidVersionException(string message)
            : base(message)
        { }
    }

    public class ErrorConfigException : Exception
    {
        public ErrorConfigException(string message)
            : base(message)
        { }
    }
}
