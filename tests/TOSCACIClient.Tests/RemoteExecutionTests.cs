/*
 * Runs the client in distributed mode against a StandInServer that executes the installation's
 * workspace, and checks the result suites, the exit codes and the log lines of both processes. The
 * using blocks are nested, so each test disposes the server before the client installation.
 */
using System.Linq;
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class RemoteExecutionTests
    {
        [Fact]
        public void WithoutConfiguration_WritesResultOfContinuousIntegrationLists()
        {
            using (var client = new ClientInstallation())
            using (var server = new StandInServer(client, "alice", "secret"))
            {
                // The login and password given here match the ones the server was started with, so
                // the Remote Execution Service accepts the run.
                var run = client.Run("-m", "distributed", "-e", server.RemoteExecutionServiceUrl, "-l", "alice", "-p", "secret", "-r", client.ResultPath);

                Assert.Equal(0, run.ExitCode);
                Assert.Equal(new[] { "Smoke", "Checkout" }, client.ReadResult().SuiteNames());
            }
        }

        [Fact]
        public void WithConfiguration_WritesResultOfMatchingLists()
        {
            using (var client = new ClientInstallation())
            using (var server = new StandInServer(client))
            {
                var run = client.Run("-m", "distributed", "-e", server.RemoteExecutionServiceUrl,
                    "-c", client.Write("config.xml", Results.ChromeConfiguration), "-r", client.ResultPath);

                Assert.Equal(0, run.ExitCode);
                Assert.Equal(new[] { "Smoke", "Regression" }, client.ReadResult().SuiteNames());
            }
        }

        /// <summary>
        /// Without a configuration, the default lists include the failing Checkout and the run
        /// exits with -1. With the Chrome configuration, Smoke and Regression run and the final
        /// result gives exit code 0.
        /// </summary>
        [Theory]
        [InlineData(false, -1, "Smoke,Checkout")]
        [InlineData(true, 0, "Smoke,Regression")]
        public void ReportIntermediateResults_LogsEachEntryThenStopsAndWritesFinalResult(bool withConfiguration, int exitCode, string lists)
        {
            // A short PollingInterval of 50 is written to the client's settings, so the client
            // polls the server often during the run.
            using (var client = new ClientInstallation("ReportIntermediateResults", "True", "PollingInterval", "50"))
            using (var server = new StandInServer(client))
            {
                var arguments = new[] { "-m", "distributed", "-e", server.RemoteExecutionServiceUrl, "-r", client.ResultPath, "-x", "true" };
                if (withConfiguration)
                {
                    // The configuration option is placed in front of the other arguments.
                    arguments = new[] { "-c", client.Write("config.xml", Results.ChromeConfiguration) }.Concat(arguments).ToArray();
                }

                var run = client.Run(arguments);

                Assert.Contains("Finished ExecutionEntry 'Login' with result 'Passed'. (UniqueId: ee-login)", run.Output);
                Assert.Contains("All test cases finished. Stopping execution and polling.", run.Output);
                // The server's own output confirms that the client's stop request reached it after
                // all test cases had finished.
                Assert.Contains("stopped.", server.Output);
                Assert.Equal(lists.Split(','), client.ReadResult().SuiteNames());
                Assert.Equal(exitCode, run.ExitCode);
            }
        }

        [Fact]
        public void WrongPassword_IsRefusedAndExitsMinusOne()
        {
            using (var client = new ClientInstallation())
            using (var server = new StandInServer(client, "alice", "secret"))
            {
                // Only the password differs from the one the server accepts.
                var run = client.Run("-m", "distributed", "-e", server.RemoteExecutionServiceUrl, "-l", "alice", "-p", "wrong", "-r", client.ResultPath);

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("The credentials were refused by the Remote Execution Service.", run.Output);
            }
        }
    }
}
