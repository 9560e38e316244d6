/*
 * Turns a result XML document into a process exit code and a log message by reading the text of
 * testResult/executionState. Failure wins over skip, and skip wins over pass.
 */
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;

namespace TOSCAContinuousIntegration.TOSCACIClient
{
    public class ExitCodeMapper
    {
        private XmlDocument document;

        public ExitCodeMapper(XmlDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// A null document gives -3 and a missing node gives -1. The checks ignore case and run in
        /// order, so a state containing both "failed" and "passed" gives -1. A state matching none
        /// of the words gives (null, ""), and the caller then leaves the exit code unchanged.
        /// </summary>
        public (int? exitCode, string description) GetExitCode()
        {
            if (document == null)
            {
                return (-3, "No test case found, Client will exit with >-3<");
            }

            if (!document.TryGetXMLNodeContent("testResult/executionState", out var nodeContent))
            {
                return (-1, "No executionState available, Client will exit with >-1<");
            }

            if (nodeContent.ToLower().Contains("failed"))
            {
                return (-1, "Some parts of execution may have failed, Client will exit with >-1<");
            }

            if (nodeContent.ToLower().Contains("skipped"))
            {
                return (-2, "Some parts of execution have been skipped, Client will exit with >-2<");
            }

            if (nodeContent.ToLower().Contains("passed"))
            {
                return (0, "All parts of execution have passed, Client will exit with >0<");
            }

            return (null, "");
        }
    }
}
