using System;
using System.Text;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Gets the messages of the exception and of all its inner exceptions.
        /// </summary>
        public static string GetCompleteMessage(this Exception exception)
        {
            var message = new StringBuilder(exception.Message);
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                message.Append(" ---> ").Append(inner.Message);
            }

            return message.ToString();
        }
    }
}
