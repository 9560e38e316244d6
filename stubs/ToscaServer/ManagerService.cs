// Stand-in for the DEX server's ManagerService: it queues a CI client's TestEvents from the workspace of the Tosca
// Commander stand-in and, each poll, runs one more entry of them. See Program.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ToscaCommander;
using TOSCAContinuousIntegration.TOSCACIClient.ManagerService;

namespace ToscaServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ManagerService : IManagerService
    {
        private readonly object gate = new object();
        private readonly Dictionary<Guid, List<MonitorDistributionEvent>> events = new Dictionary<Guid, List<MonitorDistributionEvent>>();
        private readonly Dictionary<Guid, Queue<KeyValuePair<ExecutionEntry, MonitorDistributionEntry>>> openEntries =
            new Dictionary<Guid, Queue<KeyValuePair<ExecutionEntry, MonitorDistributionEntry>>>();

        public RegistrationResponse Register(Guid ciClientId, string ldapString)
        {
            Console.WriteLine($"CI client {ciClientId} registered (user '{ldapString}').");
            return new RegistrationResponse
            {
                AuthorizationSuccessful = true,
                LogMessage = $"CI client {ciClientId} is authorized for user '{ldapString}'."
            };
        }

        public void DistributeCiTestEvents(DistributeCiTestEventsRequest distributeCiTestEventsRequest)
        {
            var agentConfiguration = distributeCiTestEventsRequest.AgentConfiguration ?? new Dictionary<string, string>();
            Console.WriteLine("AgentConfiguration: " + string.Join(", ", agentConfiguration.Select(p => $"{p.Key}={p.Value}")));
            Enqueue(distributeCiTestEventsRequest.CiClientId, distributeCiTestEventsRequest.EventNames);
        }

        /// <summary>
        /// Queues each named TestEvent (by name or unique id) with its ExecutionLists for the CI client; a name the
        /// workspace lacks becomes an event with no items and a FailInfo.
        /// </summary>
        public void Enqueue(Guid ciClientId, IEnumerable<string> eventNames)
        {
            var workspace = Workspace.Open();
            lock (gate)
            {
                if (!events.ContainsKey(ciClientId))
                {
                    events[ciClientId] = new List<MonitorDistributionEvent>();
                    openEntries[ciClientId] = new Queue<KeyValuePair<ExecutionEntry, MonitorDistributionEntry>>();
                }

                foreach (var name in eventNames)
                {
                    var testEvent = workspace.TestEvents.FirstOrDefault(e => e.Name == name || e.UniqueId == name);
                    var monitorEvent = new MonitorDistributionEvent
                    {
                        EventId = Guid.NewGuid(),
                        Name = name,
                        StartTime = DateTime.Now,
                        FailInfo = testEvent == null ? $"TestEvent '{name}' was not found." : null,
                        MonitorDistributionItems = testEvent == null
                            ? new MonitorDistributionItem[0]
                            : workspace.ExecutionListsOf(testEvent).Select(list => CreateItem(ciClientId, list)).ToArray()
                    };
                    events[ciClientId].Add(monitorEvent);
                    Console.WriteLine($"Queued TestEvent '{name}' for CI client {ciClientId}" + (testEvent == null ? ": not found." : "."));
                }
            }
        }

        public PollCiTestEventsResultsResponse PollCiTestEventsResults(PollCiTestEventsResultsRequest pollCiTestEventsResultsRequest)
        {
            var ciClientId = pollCiTestEventsResultsRequest.CiClientId;
            lock (gate)
            {
                if (!events.TryGetValue(ciClientId, out var clientEvents))
                {
                    return new PollCiTestEventsResultsResponse { DistributionEvents = new MonitorDistributionEvent[0], ExecutionFinished = true };
                }

                var open = openEntries[ciClientId];
                if (open.Count > 0)
                {
                    Run(open.Dequeue(), clientEvents);
                }

                return new PollCiTestEventsResultsResponse { DistributionEvents = clientEvents.ToArray(), ExecutionFinished = open.Count == 0 };
            }
        }

        public void CancelCiTestEvents(CancelCiTestEventsRequest cancelCiTestEventsRequest)
        {
            lock (gate)
            {
                if (openEntries.TryGetValue(cancelCiTestEventsRequest.CiClientId, out var open))
                {
                    Console.WriteLine($"Cancelled {open.Count} open entries of CI client {cancelCiTestEventsRequest.CiClientId}.");
                    foreach (var entry in open)
                    {
                        entry.Value.TestResult = TestResult.Cancelled;
                    }

                    open.Clear();
                }
            }
        }

        private MonitorDistributionItem CreateItem(Guid ciClientId, ExecutionList list)
        {
            var entries = list.Entries.Select(entry =>
            {
                var monitorEntry = new MonitorDistributionEntry { Surrogate = entry.UniqueId, Name = entry.Name, TestResult = TestResult.NoResult };
                openEntries[ciClientId].Enqueue(new KeyValuePair<ExecutionEntry, MonitorDistributionEntry>(entry, monitorEntry));
                return monitorEntry;
            }).ToArray();
            return new MonitorDistributionItem
            {
                Id = Guid.NewGuid(),
                MonitorDistributionList = new MonitorDistributionList { Name = list.Name, Surrogate = list.UniqueId, MonitorDistributionEntries = entries }
            };
        }

        private static void Run(KeyValuePair<ExecutionEntry, MonitorDistributionEntry> open, IEnumerable<MonitorDistributionEvent> clientEvents)
        {
            var result = open.Key.Run();
            var entry = open.Value;
            entry.TestResult = (TestResult)Enum.Parse(typeof(TestResult), result.Outcome.ToString());
            entry.StartTime = result.StartTime;
            entry.EndTime = result.EndTime;
            entry.Log = result.Log;

            var list = clientEvents.SelectMany(e => e.MonitorDistributionItems)
                .Select(item => item.MonitorDistributionList)
                .First(l => l.MonitorDistributionEntries.Contains(entry));
            list.StartTime = list.StartTime == DateTime.MinValue ? result.StartTime : list.StartTime;
            list.EndTime = result.EndTime;
            Console.WriteLine($"Finished '{entry.Name}' of '{list.Name}' with result '{entry.TestResult}'.");
        }

        public void AddEventResources(AddEventResourcesRequest addEventResourcesRequest) => throw new NotSupportedException();

        public void DeleteResult(DeleteResultRequest deleteResultRequest) => throw new NotSupportedException();

        public DistributeResponse Distribute(DistributeRequest distributeRequest) => throw new NotSupportedException();

        public EnqueueCiEventResponse EnqueueCiEvent(EnqueueCiEventRequest enqueueCiEventRequest) => throw new NotSupportedException();

        public EnqueueEventResponse EnqueueEvent(EnqueueEventRequest enqueueEventRequest) => throw new NotSupportedException();

        public AgentInfo[] GetAgents() => throw new NotSupportedException();

        public GetAutomationObjectResultsResponse GetAutomationObjectResults(GetAutomationObjectResultsRequest getAutomationObjectResultsRequest) => throw new NotSupportedException();

        public TestConfigurationParameterCollection GetConfigurationParameters() => throw new NotSupportedException();

        public bool GetEnableWorkspacelessExecutionSetting() => throw new NotSupportedException();

        public GetEventItemsWithAutomationObjectResultsResponse GetEventItemsWithAutomationObjectResults() => throw new NotSupportedException();

        public void ReportAOServiceError(ReportAOServiceErrorRequest aoServiceError) => throw new NotSupportedException();

        public void ReportDistributionItemFailure(ReportDistributionItemFailureRequest reportDistributionItemFailureRequest) => throw new NotSupportedException();
    }
}
