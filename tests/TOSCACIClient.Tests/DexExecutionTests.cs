/*
 * Runs the built client under Mono in distributed mode against StandInServer, in an installation
 * whose config gets a short PollingInterval. Each test checks the console output of the client and
 * server, the JUnit result file and the exit code.
 */
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class DexExecutionTests
    {
        /// <summary>
        /// One TestEvent is named by name and one by UniqueId; te-weekly is Weekly's id in the
        /// workspace. The Browser custom property is expected to reach the server as agent
        /// configuration.
        /// </summary>
        public const string EventsConfiguration = @"<?xml version='1.0' encoding='utf-8'?>
<testConfiguration>
  <TestEvents><TestEvent>Nightly</TestEvent><TestEvent>te-weekly</TestEvent></TestEvents>
  <customProperties><customProperty name='Browser'>Chrome</customProperty></customProperties>
  <PackageName>CI</PackageName>
</testConfiguration>";

        [Fact]
        public void TestEvents_AreDistributedPolledAndWrittenAsJUnit()
        {
            using (var client = new ClientInstallation("PollingInterval", "50"))
            using (var server = new StandInServer(client))
            {
                // nunit is requested on purpose. The client is expected to report that only junit
                // is supported and still write the result.
                var run = client.Run("-m", "distributed", "-e", server.ManagerServiceUrl, "-c", client.Write("events.xml", EventsConfiguration),
                    "-r", client.ResultPath, "-t", "nunit", "-x", "true");

                Assert.Contains("Only result type 'junit' is supported when triggering DEX via the Tosca CI client. Requested was 'nunit'", run.Output);
                Assert.Contains("Finished ExecutionEntry 'Profile' with result 'Passed'. (UniqueId: ee-profile", run.Output);
                Assert.Contains("AgentConfiguration: Browser=Chrome", server.Output);
                var result = client.ReadResult();
                // Suites are named PackageName.ExecutionList in event order: Nightly gives Smoke
                // and Checkout, then Weekly gives Regression.
                Assert.Equal(new[] { "CI.Smoke", "CI.Checkout", "CI.Regression" }, result.SuiteNames());
                // Checkout has one Failed and one NoResult entry, and only the Failed one is
                // counted as a failure. With -x true, the Failed state then gives exit code -1.
                Assert.Equal("1", result.SelectSingleNode("//testsuite[@name='CI.Checkout']/@failures").Value);
                Assert.Equal("Failed", result.ExecutionState());
                Assert.Equal(-1, run.ExitCode);
            }
        }

        [Fact]
        public void UnknownTestEvent_GivesPlaceholderSuite()
        {
            using (var client = new ClientInstallation("PollingInterval", "50"))
            using (var server = new StandInServer(client))
            {
                var configuration = "<testConfiguration><TestEvents><TestEvent>Missing</TestEvent></TestEvents></testConfiguration>";

                // Without -x the exit code is expected to stay 0, although the result state below
                // is Failed.
                var run = client.Run("-m", "distributed", "-e", server.ManagerServiceUrl, "-c", client.Write("events.xml", configuration), "-r", client.ResultPath);

                Assert.Equal(0, run.ExitCode);
                var result = client.ReadResult();
                Assert.Equal(new[] { "Missing" }, result.SuiteNames());
                // An event the workspace lacks must still give a suite, holding one placeholder
                // testcase whose failure message names the missing event.
                Assert.Equal("Error: TestEvent 'Missing' was not found.",
                    result.SelectSingleNode("//testcase[@name='Placeholder (event Missing is empty)']/failure/@message").Value);
                Assert.Equal("Failed", result.ExecutionState());
            }
        }

        [Fact]
        public void CiClientTimeoutShorterThanExecution_CancelsEventsAndExitsMinusOne()
        {
            // CiClientTimeout 150 against a polling interval of 100 is expected to end the run
            // before the three lists finish. The client should then cancel the events on the
            // server and exit with -1.
            using (var client = new ClientInstallation("PollingInterval", "100", "CiClientTimeout", "150"))
            using (var server = new StandInServer(client))
            {
                var run = client.Run("-m", "distributed", "-e", server.ManagerServiceUrl, "-c", client.Write("events.xml", EventsConfiguration), "-r", client.ResultPath);

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("Timeout exceeded. Cancelling Test Event", run.Output);
                Assert.Contains("Cancelled", server.Output);
            }
        }
    }
}
