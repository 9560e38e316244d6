/*
 * Runs a remote execution the same way as CiDispatcher, but sends the given configuration file
 * content along with the start or execute call. It keeps the connection, polling, result handling
 * and disposal of its base class. The content is stored at construction and used as-is by Execute.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACIExecution.Exceptions;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    using static TOSCACISharedLib.Logging.Logger;

    internal class CiWithConfigDispatcher : CiDispatcher
    {
        /// <summary>
        /// Passed unchanged as the configuration argument to both StartExecuteWithConfig and
        /// ExecuteWithConfig.
        /// </summary>
        private string Filecontent { get; set; }

        internal CiWithConfigDispatcher(Program.DistributedArguments options, string filecontent, IXmlResultHandler xmlResultHandler) : base(options, xmlResultHandler)
        {
            Init(filecontent);
        }

        public CiWithConfigDispatcher(Program.DistributedArguments options, string filecontent) : base(options)
        {
            Init(filecontent);
        }

        private void Init(string filecontent)
        {
            Debug(MethodInfo.GetCurrentMethod().DeclaringType,$"Constructor invoked");
            Filecontent = filecontent;
        }
        
        /// <summary>
        /// Follows the same steps as the base Execute, but calls the With-Config service operations
        /// with Filecontent. Polling mode reuses PollUntilFinished, including stopping executions
        /// started by other clients. Any failure inside the try block is wrapped in a
        /// ClientException.
        /// </summary>
        public override void Execute()
        {
            if (!TryGetHashedUserAndPassword(out var hashedUserName, out var hashedUserPassword))
            {
                throw new CIException("Unable to read UserName and Password");
            }

            try
            {
                if (Settings.Default.ReportIntermediateResults)
                {
                    var executionDuration = Stopwatch.StartNew();

                    var finishedEntries = new HashSet<string>();

                    var id = Client.StartExecuteWithConfig(hashedUserName, hashedUserPassword, Filecontent);

                    Info(MethodInfo.GetCurrentMethod().DeclaringType,
                        $"Started Execution. Timeout: {Settings.Default.CiClientTimeout}. Polling Interval: {Settings.Default.PollingInterval}");

                    PollUntilFinished(executionDuration, finishedEntries, id);
                }
                else
                {
                    HandleResult(Client.ExecuteWithConfig(hashedUserName, hashedUserPassword, Filecontent,
                        GetResultType()));
                }
            }
            catch (Exception e)
            {
                throw new ClientException(e.GetType().Name + " occured", e);
            }

            Info(MethodInfo.GetCurrentMethod().DeclaringType, "Test execution has been finished.");
        }
    }
}
