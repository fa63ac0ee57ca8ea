/*
 * Exception type of its own with the three usual constructors, which pass the message and inner
 * exception to Exception.
 */
using System;

namespace Broker.BrokerTypes
{
    public class SecurityException : Exception
    {
        public SecurityException() : base() { }

        public SecurityException(string message) : base(message) { }

        public SecurityException(string message, Exception inner) : base(message, inner) { }
    }
}
