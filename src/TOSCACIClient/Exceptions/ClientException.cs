/*
 * Declares two exception types that pass a message, and for ClientException optionally an inner
 * exception, straight to Exception; ParseException can only be used inside its own assembly.
 */
using System;

namespace TOSCAContinuousIntegration.TOSCACIClient.Exceptions
{
    internal class ParseException : Exception
    {
        public ParseException(string helpText) : base(helpText)
        {
        }
    }

    public class ClientException : Exception
    {
        public ClientException(string message) : base(message)
        {
        }

        public ClientException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
