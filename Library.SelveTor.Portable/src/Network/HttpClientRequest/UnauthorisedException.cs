/*
 * Exception subclass that adds nothing to Exception, offering its three usual constructors so
 * callers can catch it by type.
 */
using System;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class UnauthorisedException : Exception
    {
        public UnauthorisedException() { }
        public UnauthorisedException(string message) : base(message) { }
        public UnauthorisedException(string message, Exception inner) : base(message, inner) { }
    }
}
