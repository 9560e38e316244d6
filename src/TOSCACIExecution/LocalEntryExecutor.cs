using System.Reflection;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIExecution.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;

namespace TOSCAContinuousIntegration.TOSCACIExecution
{
    /// <summary>
    /// Runs a local execution entry by entry and rewrites the result file after each finished entry.
    /// </summary>
    public class LocalEntryExecutor
    {
        private readonly string resultFilePath;

        public LocalEntryExecutor(string resultFilePath)
        {
            this.resultFilePath = resultFilePath;
        }

        /// <summary>
        /// The result document after the last finished entry.
        /// </summary>
        public XmlDocument ResultDocument { get; private set; }

        /// <param name="resultType">The result type written to the result file.</param>
        /// <param name="configuration">The case-normalized test configuration, or null.</param>
        public void ExecuteTest(string resultType, XmlDocument configuration)
        {
            var resultHandler = new XmlResultHandler(resultFilePath, new CiXmlWriter(), resultType);
            var executionManager = new CIExecutionManager();
            executionManager.Start(configuration);

            ExecutionEntryInfo entry;
            while ((entry = executionManager.RunNextEntry()) != null)
            {
                Logger.Info(MethodBase.GetCurrentMethod().DeclaringType,
                    $"Finished ExecutionEntry '{entry.Name}' with result '{entry.Result}'. (UniqueId: {entry.UniqueId})");
                ResultDocument = Util.CreateXmlFromTypedTestResult(executionManager.CreateResult());
                resultHandler.HandleResult(ResultDocument);
            }
        }
    }
}
