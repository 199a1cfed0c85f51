/*
 * An application exception type offering empty, message, and message-with-inner-exception
 * constructors.
 */
using System;

namespace MSDNKeys.Logic
{
    public class SecurityException : ApplicationException
    {
        public SecurityException() { }

        public SecurityException(string message) : base(message) { }

        public SecurityException(string message, Exception inner) : base(message, inner) { }

    }
}
