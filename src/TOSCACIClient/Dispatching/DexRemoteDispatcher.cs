/*
 * Runs test events on a remote distributed execution server and turns its progress into JUnit
 * results. Connect builds a WCF manager client, unless one was injected, and registers it under
 * CiClientId. That same id marks this client in every later distribute, poll and cancel request.
 * Execute submits the events in one of two ways, chosen by a setting. It then polls at a fixed
 * interval until the server reports the run finished or CiClientTimeout passes. Each time new
 * finished entries appear, the whole JUnit tree is rebuilt from the latest response and handed to
 * the result handler. Connect must run before Execute, because the public constructor leaves the
 * service client null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.ManagerService;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration;
using TOSCAContinuousIntegration.TOSCACIExecution.Exceptions;
using TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration;
using TOSCAContinuousIntegration.TOSCACIExecution.TestResult;
using TOSCAContinuousIntegration.TOSCACIExecution.TestResult.JUnit;
using TOSCAContinuousIntegration.TOSCACIExecution.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Behaviors;
using ToscaAutomationObjectServiceDataContract;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;
using CustomProperty = TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration.CustomProperty;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Remote dispatcher that talks to the server's manager service; result conversion to JUnit
    /// lives here too, while writing the XML is left to the base class.
    /// </summary>
    public class DexRemoteDispatcher : AbstractRemoteDispatcher
    {
        /// <summary>
        /// Raw test configuration XML. It is parsed again on every use, both when submitting events
        /// and when looking up the package name for each result rebuild.
        /// </summary>
        XmlDocument configurationXmlDocument;


        /// <summary>
        /// Takes an existing service client and client id. Because CreateDexClient returns early
        /// when a client is already set, an injected client is used as it is and no WCF client is
        /// built.
        /// </summary>
        internal DexRemoteDispatcher(Program.DistributedArguments options, List<TestEventData> testEvents, XmlDocument doc, IManagerServiceClient managerServiceClient, Guid ciClientId, IXmlResultHandler xmlResultHandler) : base(options, xmlResultHandler)
        {
            Init(testEvents, doc, managerServiceClient, ciClientId);
        }

        /// <summary>
        /// Starts with no service client and a fresh Guid, so each dispatcher instance registers on
        /// the server as a new client.
        /// </summary>
        public DexRemoteDispatcher(Program.DistributedArguments options, List<TestEventData> testEvents, XmlDocument doc) : base(options)
        {
            Init(testEvents, doc, null, Guid.NewGuid());
        }

        private void Init(List<TestEventData> testEvents, XmlDocument doc, IManagerServiceClient managerServiceClient, Guid ciClientId)
        {
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Constructor invoked");
            TestEvents = testEvents;
            configurationXmlDocument = doc;
            DistributedExecutionClient = managerServiceClient;
            CiClientId = ciClientId;
        }
        
        private Guid CiClientId { get; set; }
        private IManagerServiceClient DistributedExecutionClient { get; set; }
        /// <summary>
        /// The base class sees the client through this property; the as-cast yields null for a
        /// client that is not an ICommunicationObject.
        /// </summary>
        protected override ICommunicationObject ServiceClient => DistributedExecutionClient as ICommunicationObject;
        private List<TestEventData> TestEvents { get; set; }

        /// <summary>
        /// ActionNotSupportedException derives from CommunicationException, so its catch must come
        /// first or it would be swallowed by the generic communication message.
        /// </summary>
        public override void Connect()
        {
            try
            {
                Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Connect invoked");
                CreateDexClient();
                RegisterAtServer();
            }
            catch (ActionNotSupportedException)
            {
                throw new ClientException(
                    "Connection to DEX server not possible. The DEX server or the CiClient may be outdated!");
            }
            catch (CommunicationException ex)
            {
                throw new ClientException("There was a communication problem!", ex);
            }
        }

        /// <summary>
        /// Does nothing when a client already exists, so repeated Connect calls reuse it. With no
        /// endpoint argument the default configured endpoint is used; otherwise the named binding
        /// configuration is paired with the given address. Both branches attach
        /// AddHttpHeaderEndpointBehavior.
        /// </summary>
        private void CreateDexClient()
        {
            if(DistributedExecutionClient != null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Options.EndPointAddress))
            {
                DistributedExecutionClient = new ManagerServiceClient();
                ((ManagerServiceClient) DistributedExecutionClient).Endpoint.Behaviors.Add(
                    new AddHttpHeaderEndpointBehavior());
            }
            else
            {
                Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                    "endpoint address was passed as argument:" + Options.EndPointAddress);
                DistributedExecutionClient = new ManagerServiceClient("BasicHttpBinding_IManagerService",
                    Options.EndPointAddress);
                ((ManagerServiceClient) DistributedExecutionClient).Endpoint.Behaviors.Add(
                    new AddHttpHeaderEndpointBehavior());
            }
        }

        private void RegisterAtServer()
        {
            // The server decides authorization from the client id and user name; a refusal throws
            // CIException carrying the server's own message.
            var registrationResponse = DistributedExecutionClient.Register(CiClientId, GetCurrentLdapUser());
            if (!registrationResponse.AuthorizationSuccessful)
            {
                throw new CIException(registrationResponse.LogMessage);
            }

            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, registrationResponse.LogMessage);
        }

        /// <summary>
        /// Any failure of the user lookup is only logged, and registration goes ahead with a null
        /// user name.
        /// </summary>
        private string GetCurrentLdapUser()
        {
            try
            {
                return DistributedExecutionClient.GetCurrentLdapUser();
            }
            catch (Exception exception)
            {
                Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, exception.Message);
            }
            return null;
        }

        public override void Execute()
        {
            try
            {
                // The setting is a string: only a value that parses to true selects the
                // workspaceless path. Empty, missing or unparsable values fall back to the
                // workspace path.
                var enableWorkspacelessExecution = Settings.Default.EnableWorkspacelessExecution;
                if (bool.TryParse(enableWorkspacelessExecution, out var isWorkspacelessExecution) &&
                    isWorkspacelessExecution)
                {
                    ExecuteWorkspaceless();
                }
                else
                {
                    ExecuteWithWorkspace();
                }
            }
            catch (TimeoutException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ClientException(exception.GetType().Name + " occured", exception);
            }

            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Test execution has been finished.");
        }

        /// <summary>
        /// Submits the events by name through the manager client, then blocks in PollDexServer
        /// until the run ends.
        /// </summary>
        private void ExecuteWithWorkspace()
        {
            HashSet<string> finishedEntries = new HashSet<string>();
            var distributeCiTestEventsRequest = new DistributeCiTestEventsRequest()
            {
                CiClientId = CiClientId,
                StartTime = DateTime.Now,
                EventNames = TestEvents.Select(testEvent => testEvent.Name).ToArray(),
                CiClientTimeout = Settings.Default.CiClientTimeout,
                PollingInterval = Settings.Default.PollingInterval
            };

            // The configuration is parsed here; a missing root node aborts before anything is sent
            // to the server.
            var testConfigurationRootNode =
                Util.ConvertTestConfiguration<TestConfigurationRootNode>(
                    CreateTestConfigurationFromXml(configurationXmlDocument));
            if (testConfigurationRootNode == null)
            {
                throw new InvalidOperationException("Test configuration is missing the root node.");
            }

            if (testConfigurationRootNode.CustomProperties != null &&
                testConfigurationRootNode.CustomProperties.Any())
            {
                // Custom properties become the agent configuration keyed by name. ToDictionary
                // throws on a duplicate name, and Execute then wraps that error in a
                // ClientException.
                distributeCiTestEventsRequest.AgentConfiguration =
                    testConfigurationRootNode.CustomProperties.ToDictionary(
                        (CustomProperty property) => property.Name,
                        (CustomProperty property) => property.Value);
            }

            DistributedExecutionClient.DistributeCiTestEvents(distributeCiTestEventsRequest);

            PollDexServer(finishedEntries);
        }

        /// <summary>
        /// Enqueues the events through the AutomationObjectServiceHandler singleton instead of the
        /// manager client, pairing each event name with its result folder and sending the workspace
        /// root name. Polling still goes through DistributedExecutionClient, so Connect must have
        /// run first.
        /// </summary>
        private void ExecuteWorkspaceless()
        {
            var finishedEntries = new HashSet<string>();
            var eventInfo =
                TestEvents.Select(te => new KeyValuePair<string, string>(te.Name, te.ResultFolder)).ToList();
            var enqueueCiTestEventsRequest = new EnqueueCiTestEventsRequest(
                CiClientId,
                Settings.Default.CiClientTimeout,
                new List<string>(),
                Settings.Default.PollingInterval,
                DateTime.Now,
                Settings.Default.WorkspaceRootName,
                eventInfo
            );
            AutomationObjectServiceHandler.Instance.EnqueueCiEvents(enqueueCiTestEventsRequest);
            PollDexServer(finishedEntries);
        }

        /// <summary>
        /// Only logs a warning for a result type other than junit (compared case-insensitively);
        /// the output format stays JUnit either way.
        /// </summary>
        public override void CheckIfResultTypeIsSupported()
        {
            var resultType = GetResultType();
            if (resultType.ToLower() != "junit")
            {
                Logger.Warn(MethodInfo.GetCurrentMethod().DeclaringType,
                    "Only result type 'junit' is supported when triggering DEX via the Tosca CI client. " +
                    "Requested was '" + resultType + "' but 'junit' will be used.");
            }
        }

        /// <summary>
        /// Prints a header to the console, logs the client's endpoint address at info level, and
        /// logs every public instance method of the client type at debug level.
        /// </summary>
        public override void ShowDetails()
        {
            Console.WriteLine(" Client state:\n---------------------------------------------------------");
            Console.WriteLine(" Endpoints:");
            Console.WriteLine("---------------------------------------------------------");
             Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType,
            ((ManagerServiceClient) DistributedExecutionClient)?.Endpoint.Address.ToString());
            DistributedExecutionClient.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).ToList()
                .ForEach(i => Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                    "DistributedExecutionClientMethod: " + i));
            Console.WriteLine();
            Console.WriteLine("---------------------------------------------------------");
        }

        /// <summary>
        /// Poll loop shared by both submit paths; the finishedEntries set lives across all
        /// iterations so each finished entry is reported only once.
        /// </summary>
        private void PollDexServer(HashSet<string> finishedEntries)
        {
            var executionFinished = false;
            var startTime = DateTime.Now;
            var type = MethodBase.GetCurrentMethod().DeclaringType;
            var interval = Settings.Default.PollingInterval;
            Logger.Info(type,
                $"Starting to poll Dex server for results. Timeout: {Settings.Default.CiClientTimeout}. Interval: {interval}");
            PollCiTestEventsResultsResponse pollCiTestEventsResultsResponse = null;
            // The first response that contains any distribution event forces a result rebuild even
            // if no entry has finished yet, so a result document appears early.
            var firstEventsReceived = false;
            while (!executionFinished)
            {
                // Sleeps before each request, so the first poll comes one interval after start.
                // Example: with interval 1000 and timeout 5000, about five polls happen before the
                // timeout check succeeds.
                Thread.Sleep(interval);
                pollCiTestEventsResultsResponse = DistributedExecutionClient.PollCiTestEventsResults(
                    new PollCiTestEventsResultsRequest()
                    {
                        CiClientId = CiClientId
                    });

                executionFinished = IsResultAvailable(pollCiTestEventsResultsResponse);
                var finishedText = executionFinished ? string.Empty : "not yet ";
                Logger.Info(type, "Polled Dex Server. Execution is " + finishedText + "finished.");
                if (!firstEventsReceived &&
                    pollCiTestEventsResultsResponse.DistributionEvents.Any())
                {
                    firstEventsReceived = true;
                    HandleResult(pollCiTestEventsResultsResponse, finishedEntries, true);
                }
                else
                {
                    HandleResult(pollCiTestEventsResultsResponse, finishedEntries);
                }

                // The timeout is checked only while the run is unfinished. On expiry the server is
                // asked to cancel this client's events and TimeoutException is thrown; no final
                // result is built, but earlier rebuilds may already have been written.
                if (!executionFinished && TimeoutElapsed(startTime))
                {
                    Logger.Info(type, "Timeout exceeded. Cancelling Test Event");
                    DistributedExecutionClient.CancelCiTestEvents(
                        new CancelCiTestEventsRequest()
                        {
                            CiClientId = CiClientId
                        });
                    throw new TimeoutException();
                }
            }

            // The loop body runs at least once, so this holds the last response. The final result
            // is therefore always rebuilt, even if HandleResult just rebuilt it from the same
            // response.
            if (pollCiTestEventsResultsResponse != null)
            {
                CreateResult(pollCiTestEventsResultsResponse);
            }
        }

        private bool IsResultAvailable(PollCiTestEventsResultsResponse pollCiTestEventsResultsResponse)
        {
            return pollCiTestEventsResultsResponse.ExecutionFinished;
        }

        private bool TimeoutElapsed(DateTime startTime)
        {
            // CiClientTimeout is compared in milliseconds against the time since polling began.
            var timeoutExceeded =
                DateTime.Now.Subtract(startTime).TotalMilliseconds >= Settings.Default.CiClientTimeout;
            if (timeoutExceeded)
            {
                Logger.Info(GetType(), "CiClientTimeout elapsed. Stop polling DEX Server for results.");
            }

            return timeoutExceeded;
        }

        /// <summary>
        /// Finds entries that now have a result and were not seen before, logs each one, and
        /// rebuilds the full result when there is something new or when the caller forces it.
        /// </summary>
        private void HandleResult(PollCiTestEventsResultsResponse pollCiTestEventsResultsResponse,
            HashSet<string> finishedEntries, bool firstEventsReceived = false)
        {
            var type = MethodBase.GetCurrentMethod().DeclaringType;
            var monitorDistributionEvents = pollCiTestEventsResultsResponse.DistributionEvents;
            var anyNewEventsReceived = false;
            var eventCounter = 0;
            foreach (var monitorDistributionEvent in monitorDistributionEvents)
            {
                // The key combines the event id with its position in the response, so two events
                // sharing an id stay distinct. This only works if the server keeps the event order
                // stable between polls.
                var uniqueId = $"{monitorDistributionEvent.EventId}_{eventCounter}";

                foreach (var monitorDistributionItem in monitorDistributionEvent.MonitorDistributionItems)
                {
                    // Items without a distribution list carry no entries;
                    // CreateJUnitTestSuiteNodes drops them as well.
                    if (monitorDistributionItem.MonitorDistributionList == null)
                    {
                        continue;
                    }

                    foreach (var monitorDistributionEntry in monitorDistributionItem.MonitorDistributionList
                                 .MonitorDistributionEntries)
                    {
                        // A full key looks like 42_0_abc for event id 42 at index 0 and entry
                        // surrogate abc.
                        var distributionEntryId = uniqueId + "_" + monitorDistributionEntry.Surrogate;
                        // Entries still at NoResult are skipped and not recorded, so they are
                        // picked up on a later poll once they have a result.
                        if (finishedEntries.Contains(distributionEntryId)
                            || monitorDistributionEntry.TestResult == TestResult.NoResult)
                        {
                            continue;
                        }

                        anyNewEventsReceived = true;
                        Logger.Info(type,
                            $"Finished ExecutionEntry '{monitorDistributionEntry.Name}' with result '{monitorDistributionEntry.TestResult}'. (UniqueId: {monitorDistributionEntry.Surrogate}, Item id: {monitorDistributionItem.Id}, Event id: {monitorDistributionEvent.EventId}, Event index: {eventCounter})");
                        finishedEntries.Add(distributionEntryId);
                    }
                }

                eventCounter++;
            }

            // The result is rebuilt from the whole response rather than appended, so each write
            // holds every event's current state.
            if (firstEventsReceived || anyNewEventsReceived)
            {
                CreateResult(pollCiTestEventsResultsResponse);
            }
        }

        /// <summary>
        /// Maps one execution entry to a JUnit test case. Time is empty when EndTime is unset
        /// (MinValue); otherwise it is the duration in seconds with invariant formatting. Example:
        /// start 10:00:00 and end 10:00:02.5 give "2.5". TimeStamp uses the round-trip "O" format.
        /// </summary>
        private JUnitTestCaseNode CreateJUnitTestCaseNode(
            MonitorDistributionEntry monitorDistributionEntry)
        {
            var jUnitTestCase = new JUnitTestCaseNode
            {
                Name = monitorDistributionEntry.Name,
                Time = monitorDistributionEntry.EndTime == DateTime.MinValue
                    ? ""
                    : monitorDistributionEntry.EndTime.Subtract(monitorDistributionEntry.StartTime)
                        .TotalSeconds.ToString(CultureInfo.InvariantCulture),
                TimeStamp = monitorDistributionEntry.StartTime == DateTime.MinValue
                    ? ""
                    : monitorDistributionEntry.StartTime.ToString("O"),
                Log = monitorDistributionEntry.Log
            };
            // Any result other than Passed, Failed or Error, such as NoResult, marks the case as
            // skipped with an empty element.
            if (monitorDistributionEntry.TestResult != TestResult.Passed
                && monitorDistributionEntry.TestResult != TestResult.Failed
                && monitorDistributionEntry.TestResult != TestResult.Error)
            {
                jUnitTestCase.Skipped = "";
            }

            // Failed and Error are not told apart in JUnit: both become a failure whose text is
            // the entry log.
            if (monitorDistributionEntry.TestResult == TestResult.Failed
                || monitorDistributionEntry.TestResult == TestResult.Error)
            {
                var jUnitTestCaseFailureNode = new JUnitTestCaseFailure
                {
                    Message = "Test failure",
                    Text = monitorDistributionEntry.Log
                };
                jUnitTestCase.Failure = jUnitTestCaseFailureNode;
            }
            
            return jUnitTestCase;
        }

        /// <summary>
        /// Placeholder case for an event that has no items. It is marked both skipped and failed,
        /// and its message is the event's FailInfo, or a default text when FailInfo is empty.
        /// </summary>
        private JUnitTestCaseNode CreateEmptyJUnitTestCaseNode(MonitorDistributionEvent e)
        {
            var jUnitTestCase = new JUnitTestCaseNode
            {
                Name = $"Placeholder (event {e.Name} is empty)",
                Time = TimeSpan.Zero.TotalSeconds.ToString(CultureInfo.InvariantCulture),
                TimeStamp = e.StartTime == DateTime.MinValue ? "" : e.StartTime.ToString("O"),
                Log = "",
                Skipped = ""
            };

            var jUnitTestCaseFailureNode = new JUnitTestCaseFailure
            {
                Message = $"Error: {(string.IsNullOrEmpty(e.FailInfo) ? "Empty events are not supported." : e.FailInfo)}",
                Text = ""
            };
            jUnitTestCase.Failure = jUnitTestCaseFailureNode;
            return jUnitTestCase;
        }

        /// <summary>
        /// Builds one suite per non-null distribution list across all events, then appends one
        /// placeholder suite per event with no items. List suites therefore always come before
        /// placeholder suites. An event whose items all lack lists yields no suite.
        /// </summary>
        private IEnumerable<JUnitTestSuiteNode> CreateJUnitTestSuiteNodes(
            PollCiTestEventsResultsResponse pollCiTestEventsResultsResponse, string additionalPackageName)
        {
            var distributionEvents = pollCiTestEventsResultsResponse.DistributionEvents.ToArray();
            var emptyEventSuiteNodes = distributionEvents.Where((e) => !e.MonitorDistributionItems.Any()).ToList()
                .Select((e) => CreateJUnitTestSuiteNode(additionalPackageName, e))
                .ToList();
            return distributionEvents
                .SelectMany((e) => e.MonitorDistributionItems)
                .Select((item) => item.MonitorDistributionList)
                .Where((distributionList) => distributionList != null)
                .Select((distributionList) => CreateJUnitTestSuiteNode(additionalPackageName, distributionList))
                .Concat(emptyEventSuiteNodes)
                .ToList();
        }

        /// <summary>
        /// Suite for an empty event: it always counts 1 test and 1 failure. The Id is a new Guid,
        /// so it changes on every rebuild. Unlike the list overload, the start time is formatted
        /// even when it is unset.
        /// </summary>
        private JUnitTestSuiteNode CreateJUnitTestSuiteNode(string additionalPackageName,
            MonitorDistributionEvent emptyEvent)
        {
            var testSuitePath = !string.IsNullOrEmpty(additionalPackageName)
                ? additionalPackageName + "." + emptyEvent.Name
                : emptyEvent.Name;
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                $"Creating Result for empty Event...");
            var jUnitTestSuite = new JUnitTestSuiteNode
            {
                Name = testSuitePath,
                Tests = "1",
                Id = Guid.NewGuid().ToString(),
                Failures = "1",
                Time = TimeSpan.Zero.TotalSeconds.ToString(CultureInfo.InvariantCulture),
                TimeStamp = emptyEvent.StartTime.ToString("s"),
                Log = ""
            };
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                "Collecting ExecutionEntry/TestCase/ExecutionTestCaseLog Information...");

            jUnitTestSuite.TestCase.Add(CreateEmptyJUnitTestCaseNode(emptyEvent));
            return jUnitTestSuite;
        }

        /// <summary>
        /// Suite for one distribution list. Skipped is whatever is neither passed nor failed: for 5
        /// entries with 2 Passed, 1 Failed and 1 Error, Failures is "2" and Skipped is "1". Suite
        /// timestamps use the "s" format, while test cases use "O".
        /// </summary>
        private JUnitTestSuiteNode CreateJUnitTestSuiteNode(string additionalPackageName,
            MonitorDistributionList distributionList)
        {
            var testSuitePath = !string.IsNullOrEmpty(additionalPackageName)
                ? additionalPackageName + "." + distributionList.Name
                : distributionList.Name;
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                $"Collecting ExecutionLog Information...");
            var monitorDistributionEntries = distributionList.MonitorDistributionEntries.ToArray();
            var passedEntries = monitorDistributionEntries
                .Where((monitorDistributionEntry) => monitorDistributionEntry.TestResult == TestResult.Passed)
                .ToList();
            var failedEntries = monitorDistributionEntries.Where((monitorDistributionEntry) =>
                    monitorDistributionEntry.TestResult == TestResult.Failed ||
                    monitorDistributionEntry.TestResult == TestResult.Error)
                .ToList();

            var jUnitTestSuite = new JUnitTestSuiteNode
            {
                Name = testSuitePath,
                Tests = monitorDistributionEntries.Length.ToString() ?? "",
                Id = distributionList.Surrogate ?? "",
                Failures = failedEntries.Count.ToString() ?? "",
                Skipped = (monitorDistributionEntries.Length - passedEntries.Count - failedEntries.Count).ToString() ??
                          "",
                Time = distributionList.EndTime == DateTime.MinValue
                    ? ""
                    : distributionList.EndTime.Subtract(distributionList.StartTime).TotalSeconds
                        .ToString(CultureInfo.InvariantCulture),
                TimeStamp = distributionList.StartTime == DateTime.MinValue
                    ? ""
                    : distributionList.StartTime.ToString("s"),
                Log = ""
            };
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType,
                "Collecting ExecutionEntry/TestCase/ExecutionTestCaseLog Information...");
            jUnitTestSuite.TestCase.AddRange(monitorDistributionEntries.Select(CreateJUnitTestCaseNode));

            return jUnitTestSuite;
        }

        /// <summary>
        /// Builds the JUnit root from a poll response, sets the overall status, and passes the XML
        /// to the base class's single-argument HandleResult overload (not the poll handler above).
        /// A null XML document means nothing is handed on.
        /// </summary>
        private void CreateResult(PollCiTestEventsResultsResponse pollCiTestEventsResultsResponse)
        {
            var type = MethodBase.GetCurrentMethod().DeclaringType;
            Logger.Info(type, "Creating junit test result...");
            var testResult = new JUnitRootNode();

            Logger.Debug(type, "Collecting TestMandate Information...");
            var jUnitTestSuites = new JUnitTestSuitesNode();
            // The package name is looked up again on every rebuild, which parses the configuration
            // XML once more.
            var testSuiteNodes = CreateJUnitTestSuiteNodes(pollCiTestEventsResultsResponse, GetPackageName());
            jUnitTestSuites.TestSuite.AddRange(testSuiteNodes);
           
            testResult.TestSuites = jUnitTestSuites;

            SetExecutionState(testResult);
            Logger.Debug(type, "Test result has been created.");
            var xmlDocument = CreateXmlFromTypedTestResult(testResult);
            if (xmlDocument != null)
            {
                HandleResult(xmlDocument);
            }
        }

        /// <summary>
        /// Virtual so a subclass can replace the serialization of the typed result.
        /// </summary>
        protected internal virtual XmlDocument CreateXmlFromTypedTestResult(JUnitRootNode jUnitRootNode)
        {
            return Util.CreateXmlFromTypedTestResult(jUnitRootNode);
        }


        /// <summary>
        /// The overall status is Failed if any suite's Failures string is not "0". Every
        /// placeholder suite reports "1", so a single empty event fails the whole result. With no
        /// suites at all the status is Passed.
        /// </summary>
        private void SetExecutionState(JUnitRootNode testResult)
        {
            var testExecutionFailed =
                testResult.TestSuites.TestSuite.Any(testsuite => testsuite.Failures != "0");
            testResult.Status = testExecutionFailed ? "Failed" : "Passed";
        }

        /// <summary>
        /// Virtual so a subclass can supply the parsed configuration; both ExecuteWithWorkspace and
        /// GetPackageName go through it.
        /// </summary>
        protected internal virtual AbstractCITestConfigurationRootNode CreateTestConfigurationFromXml(
            XmlDocument xmlDocument)
        {
            return CreateTypedTestConfiguration<TestConfigurationRootNode>(xmlDocument);
        }

        /// <summary>
        /// Returns null when the configuration has no root node; suite names are then used without
        /// a package prefix.
        /// </summary>
        private string GetPackageName()
        {
            Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, "Retrieving Package name...");
            var testConfigurationRootNode =
                Util.ConvertTestConfiguration<TestConfigurationRootNode>(
                    CreateTestConfigurationFromXml(configurationXmlDocument));
            var packageName = testConfigurationRootNode?.PackageName;
            Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, "Package name: " + packageName);
            return packageName;
        }
    }
}
