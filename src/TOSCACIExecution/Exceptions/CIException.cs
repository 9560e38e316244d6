/*
 * CIExecutionManager raises this for an unsupported result type or when no ExecutionList matches.
 */
using System;

namespace TOSCAContinuousIntegration.TOSCACIExecution.Exceptions
{
    public class CIException : Exception
    {
        public CIException(string message) : base(message)
        {
        }
    }
}
