/*
 * Runs tests on a remote execution service through a WCF client that Connect creates or that a
 * caller injects. Execute hashes the credentials and either makes one blocking call whose result
 * string is handled directly, or starts an execution and polls for intermediate results. During
 * polling, the hash of the last result is sent back so the service can answer "same as before". A
 * set of finished entry ids makes sure each finished test case is logged only once. Polling ends
 * when no execution is running, when every entry of this client's execution has finished, or when
 * the configured timeout passes. Executions started by other clients are stopped when their
 * results arrive.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using System.Threading;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Behaviors;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACIExecution.Exceptions;


namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    internal class CiDispatcher : AbstractRemoteDispatcher
    {
        /// <summary>
        /// Set by either Connect overload; Connect must run before ShowDetails or Execute use it.
        /// </summary>
        protected IRemoteExecutionServiceClient Client { get; set; }

        /// <summary>
        /// The as-cast yields null for a client that is not an ICommunicationObject, and Dispose
        /// then leaves it alone.
        /// </summary>
        protected override ICommunicationObject ServiceClient => Client as ICommunicationObject;

        internal CiDispatcher(Program.DistributedArguments options, IXmlResultHandler xmlResultHandler) : base(options, xmlResultHandler)
        {
            Init();
        }

        public CiDispatcher(Program.DistributedArguments options) : base(options)
        {
            Init();
        }

        private static void Init()
        {
            Logger.Debug( MethodInfo.GetCurrentMethod().DeclaringType, "Constructor invoked");
        }

        /// <summary>
        /// Injects a ready client, for example a test double, without creating a WCF endpoint.
        /// </summary>
        internal void Connect(IRemoteExecutionServiceClient client)
        {
            Client = client;
        }
          
        /// <summary>
        /// Without an address, the client uses its default endpoint configuration. With one, it
        /// uses the named binding configuration plus that address, and HTTPS addresses get
        /// transport security. Both branches add the HTTP header behavior. Communication failures
        /// are rethrown as ClientException.
        /// </summary>
        public override void Connect()
        {
            try
            {
                Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Connect invoked");

                if (string.IsNullOrEmpty(Options.EndPointAddress))
                {
                    Client = new ServiceReference1.RemoteExecutionServiceClient();
                    Client.Endpoint.Behaviors.Add(new AddHttpHeaderEndpointBehavior());
                }
                else
                {
                    Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "endpoint adress was passed as argument:" + Options.EndPointAddress);

                    Client = new ServiceReference1.RemoteExecutionServiceClient("BasicHttpBinding_IRemoteExecutionService", Options.EndPointAddress);
                    Client.Endpoint.Behaviors.Add(new AddHttpHeaderEndpointBehavior());
                    InitBinding(Client.Endpoint, new EndpointAddress(Options.EndPointAddress));
                }
            }
            catch (CommunicationException e)
            {
                throw new ClientException("There was a communication problem!", e);
            }
        }

        /// <summary>
        /// Endpoint address is logged at Info level. Each public instance method of the client type
        /// is logged at Debug level, so it appears only when debug logging is on.
        /// </summary>
        public override void ShowDetails()
        {
            Console.WriteLine(" Client state:\n---------------------------------------------------------");

            Console.WriteLine(@" Endpoints:");
            Console.WriteLine("---------------------------------------------------------");
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, Client.Endpoint.Address.ToString());

            Client.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).ToList().ForEach(i => Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "RemoteExecutionServiceClientMethod: " + i.ToString()));

            Console.WriteLine();
            Console.WriteLine(@"---------------------------------------------------------");
        }

        /// <summary>
        /// The credential failure is thrown before the try block, so it stays a CIException. Any
        /// exception inside the try block is wrapped in a ClientException named after its type.
        /// </summary>
        public override void Execute()
        {
            string hashedUserName;
            string hashedUserPassword;
            if (!TryGetHashedUserAndPassword(out hashedUserName, out hashedUserPassword))
            {
                throw new CIException("Unable to read UserName and Password");
            }
            try
            {
                // In polling mode the start call returns an id that tells this client's results
                // apart from those of other clients.
                if (Settings.Default.ReportIntermediateResults)
                {
                    var executionDuration = Stopwatch.StartNew();

                    var finishedEntries = new HashSet<string>();

                    Guid id = Client.StartExecuteWithoutConfig(hashedUserName, hashedUserPassword);

                    Log($"Started Execution. Timeout: {Settings.Default.CiClientTimeout}. Polling Interval: {Settings.Default.PollingInterval}");

                    PollUntilFinished(executionDuration, finishedEntries, id);
                }
                else
                {
                    HandleResult(Client.ExecuteWithoutConfig(hashedUserName, hashedUserPassword, GetResultType()));
                }
            }
            catch (Exception e)
            {
                throw new ClientException(e.GetType().Name + " occured", e);
            }

            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Test execution has been finished.");
        }

        public override void CheckIfResultTypeIsSupported()
        {
            Util.CheckResultTypeForReportIntermediateResults(GetResultType());
        }

        /// <summary>
        /// Each pass sleeps first, so the first poll comes one interval after the start. Because
        /// the timeout is checked only after a poll, there is at least one poll. For example, a
        /// timeout of 60000 ms with an interval of 5000 ms gives about 12 polls, plus the time each
        /// call takes. A timeout only logs; it does not throw.
        /// </summary>
        protected void PollUntilFinished(Stopwatch executionDuration, HashSet<string> finishedEntries, Guid id)
        {
            // Null asks the service for full information on the first poll.
            byte[] previousHash = null;

            Log($"Polling for updated execution results. Timeout: {Settings.Default.CiClientTimeout}ms. Polling Interval: {Settings.Default.PollingInterval}ms");

            CIExecutionResult finishedResult = null;
            do
            {
                Log($"Waiting for next poll for {Settings.Default.PollingInterval}ms.");
                Thread.Sleep(Settings.Default.PollingInterval);

                var ciExecutionInfo = Client.GetExecutionInfo(previousHash);

                var keepPolling = ContinuePolling(finishedEntries, id, ciExecutionInfo, ref previousHash, ref finishedResult);

                if (!keepPolling)
                {
                    // Handles the latest result of this client's own execution once more when
                    // polling stops. This covers the case where polling ends on
                    // NoExecutionRunning. finishedEntries keeps entries that were already logged
                    // from being logged again.
                    if (finishedResult != null)
                    {
                        HandleResult(finishedResult, finishedEntries);
                    }
                    return;
                }
            } while (executionDuration.Elapsed <= TimeSpan.FromMilliseconds(Settings.Default.CiClientTimeout));

            Log($"Timeout exceeded. Stopping polling. Timeout: {Settings.Default.CiClientTimeout}ms. Polling Interval: {Settings.Default.PollingInterval}ms");
        }

        /// <summary>
        /// Chooses by the runtime type of the poll answer. It returns false only for
        /// NoExecutionRunning or when the inner overload stops polling. SameAsPreviousInfo, null
        /// and unknown types keep polling with the hash unchanged.
        /// </summary>
        private bool ContinuePolling(HashSet<string> finishedEntries, Guid id, CIExecutionInfo ciExecutionInfo,
            ref byte[] previousHash, ref CIExecutionResult ciExecutionResult)
        {
            Log("Poll Result:");

            switch (ciExecutionInfo)
            {
                case NoExecutionRunning noExecutionRunning:
                    Log("No Execution running currently.");
                    return false;
                case SameAsPreviousInfo sameAsPreviousInfo:
                    Log("No new data received. Previous had same content.");
                    break;
                case ExecutionStarting executionStarting:
                    var notOwnExecution = id.Equals(executionStarting.Id) ? "" : " [Execution was started by another CIClient.]";
                    Log($"Execution is starting. Id: {executionStarting.Id}{notOwnExecution}");
                    // A new execution is starting, so the hash is cleared and the next poll
                    // returns full data instead of a same-as-before answer.
                    previousHash = null;
                    break;
                case CIExecutionResult newCiExecutionResult:
                    // Only results carrying this client's id replace the remembered result;
                    // results from another execution leave it as it was.
                    ciExecutionResult = id.Equals(newCiExecutionResult.Id) ? newCiExecutionResult : ciExecutionResult;
                    var keepPolling = ContinuePolling(finishedEntries, id, newCiExecutionResult, ref previousHash);
                    if (!keepPolling)
                    {
                        return false;
                    }
                    break;
                case null:
                    Log("Unexpected CIExecutionInfo received: null");
                    break;
                default:
                    Log($"Unexpected CIExecutionInfo received: {ciExecutionInfo.GetType().Name}");
                    break;
            }

            return true;
        }

        /// <summary>
        /// Always stores the received hash for the next poll. A foreign id triggers StopExecution
        /// on that execution and keeps polling. An own id has its result handled, and the execution
        /// is stopped and polling ends once all entries have finished. A result without entries
        /// keeps polling.
        /// </summary>
        private bool ContinuePolling(HashSet<string> finishedEntries, Guid id, CIExecutionResult ciExecutionResult,
            ref byte[] previousHash)
        {
            previousHash = ciExecutionResult.Hash;

            if (!id.Equals(ciExecutionResult.Id))
            {
                Log("Execution results of another CIClient received. Stopping other execution. " +
                    $"Other client's execution id: {ciExecutionResult.Id}. My execution id: {id}");
                Client.StopExecution(ciExecutionResult.Id);
            }
            else
            {
                HandleResult(ciExecutionResult, finishedEntries);

                var executionEntryInfos = ciExecutionResult.ExecutionEntryInfos;

                if (executionEntryInfos != null && ExecutionFinished(executionEntryInfos))
                {
                    Log("All test cases finished. Stopping execution and polling.");
                    Client.StopExecution(ciExecutionResult.Id);
                    return false;
                }
            }

            return true;
        }

        private static bool ExecutionFinished(ExecutionEntryInfo[] executionEntryInfos)
        {
            // All returns true for an empty array, so an execution with no entries counts as
            // finished.
            return executionEntryInfos != null && executionEntryInfos.All(entryInfo => entryInfo.Finished);
        }

        private void Log(string msg)
        {
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, msg);
        }

        /// <summary>
        /// Entries are keyed by UniqueId. An entry is logged only when it is finished and not yet
        /// in finishedEntries, and the header line is written before the first such entry. When no
        /// entry is new, the total count is logged instead. A null entry list returns early, so
        /// CurrentResult is not handled for that poll.
        /// </summary>
        private void HandleResult(CIExecutionResult ciExecutionResult, HashSet<string> finishedEntries)
        {
            var entries = ciExecutionResult.ExecutionEntryInfos;
            if (entries == null)
            {
                Log("Assertion failed: CIExecutionResult.ExecutionEntryInfos == null");
                return;
            }

            var anyNewTestCases = false;

            foreach (var executionEntry in entries)
            {
                if (!finishedEntries.Contains(executionEntry.UniqueId) && executionEntry.Finished)
                {
                    if (!anyNewTestCases)
                    {
                        anyNewTestCases = true;
                        Log($"New execution results received. Execution id: {ciExecutionResult.Id}");
                    }
                    
                    Log($"Finished ExecutionEntry '{executionEntry.Name}' with result '{executionEntry.Result}'. (UniqueId: {executionEntry.UniqueId})");

                    finishedEntries.Add(executionEntry.UniqueId);
                }
            }

            if (!anyNewTestCases)
            {
                Log($"Current execution contains {entries.Length} ExecutionEntries. Execution id: {ciExecutionResult.Id}");
            }

            var currentResult = ciExecutionResult.CurrentResult;
            if (currentResult != null)
            {
                // Goes through the string overload, so the current result is cleaned, parsed and
                // written by the result handler on every poll that carries it.
                HandleResult(currentResult);
            }
        }
    }
}
