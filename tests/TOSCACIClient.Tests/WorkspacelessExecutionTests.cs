/*
 * Runs the client with workspaceless execution enabled. Test events from an events configuration
 * are enqueued at the Automation Object Service, and the run is then driven through the manager
 * service URL. One test points the client at the server's Automation Object Service and checks
 * both logs and the result. The other points it at a port with no listener and expects exit code
 * -1.
 */
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class WorkspacelessExecutionTests
    {
        [Fact]
        public void TestEvents_AreEnqueuedAtAutomationObjectServiceAndPolledAtDex()
        {
            using (var client = new ClientInstallation("EnableWorkspacelessExecution", "True", "PollingInterval", "50", "WorkspaceRootName", "CiRoot"))
            using (var server = new StandInServer(client))
            {
                // This setting can only be written once the server exists, because the server's
                // constructor chooses the port.
                client.SetSettings("AOServiceEndpoint", server.AutomationObjectServiceUrl);

                var run = client.Run("-m", "distributed", "-e", server.ManagerServiceUrl, "-c", client.Write("events.xml", DexExecutionTests.EventsConfiguration), "-r", client.ResultPath);

                Assert.Equal(0, run.ExitCode);
                Assert.Contains("Enqueuing 2 TestEvents at the Automation Object Service", run.Output);
                Assert.Contains("Finished ExecutionEntry 'Login' with result 'Passed'", run.Output);
                Assert.Contains("enqueues 'Nightly' (result folder True), 'te-weekly' (result folder True) of workspace 'CiRoot'", server.Output);
                // In this mode the suite names are expected with a CI. prefix, and the three lists
                // come in this order.
                Assert.Equal(new[] { "CI.Smoke", "CI.Checkout", "CI.Regression" }, client.ReadResult().SuiteNames());
            }
        }

        [Fact]
        public void AutomationObjectServiceNotReachable_IsReportedAndExitsMinusOne()
        {
            // FreePort has already stopped its listener on this port, so the client finds no
            // Automation Object Service there and cannot enqueue the events.
            using (var client = new ClientInstallation("EnableWorkspacelessExecution", "True", "AOServiceEndpoint", $"http://localhost:{StandInServer.FreePort()}"))
            using (var server = new StandInServer(client))
            {
                var run = client.Run("-m", "distributed", "-e", server.ManagerServiceUrl, "-c", client.Write("events.xml", DexExecutionTests.EventsConfiguration), "-r", client.ResultPath);

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("did not enqueue the TestEvents", run.Output);
            }
        }
    }
}
