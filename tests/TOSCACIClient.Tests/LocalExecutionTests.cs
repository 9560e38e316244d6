/*
 * Runs the client in local mode against a fresh installation's workspace and checks the result
 * file, the exit code and the log output. Each test creates its own installation and passes short
 * client options. Tests that select lists by property first write a configuration file into the
 * installation. The cases cover the default lists, property matching, a missing match,
 * intermediate reporting and exit codes that follow the result.
 */
using System.Text.RegularExpressions;
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class LocalExecutionTests
    {
        [Fact]
        public void WithoutConfiguration_WritesJUnitResultOfContinuousIntegrationLists()
        {
            using (var client = new ClientInstallation())
            {
                // The junit result type is requested explicitly. Checkout holds one failed and one
                // skipped case, which makes the overall state Failed while the exit code stays 0.
                var run = client.Run("-m", "local", "-r", client.ResultPath, "-t", "junit");

                Assert.Equal(0, run.ExitCode);
                var result = client.ReadResult();
                Assert.Equal(new[] { "Smoke", "Checkout" }, result.SuiteNames());
                Assert.Equal("Failed", result.ExecutionState());
                var checkout = result.SelectSingleNode("//testsuite[@name='Checkout']");
                Assert.Equal("1", checkout.Attributes["failures"].Value);
                Assert.Equal("1", checkout.Attributes["skipped"].Value);
                Assert.Equal("Payment page did not load", checkout.SelectSingleNode("testcase[@name='Pay by card']/failure").InnerText);
                Assert.NotNull(checkout.SelectSingleNode("testcase[@name='Pay by invoice']/skipped"));
            }
        }

        [Fact]
        public void WithConfiguration_RunsListsMatchingCustomProperties()
        {
            using (var client = new ClientInstallation())
            {
                // The Chrome configuration selects Smoke and Regression instead of the default
                // Smoke and Checkout, so the changed suite list shows that filtering took place.
                var run = client.Run("-m", "local", "-c", client.Write("config.xml", Results.ChromeConfiguration), "-r", client.ResultPath);

                Assert.Equal(0, run.ExitCode);
                Assert.Equal(new[] { "Smoke", "Regression" }, client.ReadResult().SuiteNames());
            }
        }

        [Fact]
        public void NoMatchingList_IsReportedAndExitsMinusOne()
        {
            using (var client = new ClientInstallation())
            {
                // Changing the Browser value to Safari leaves no list that matches, and the client
                // must report this with exit code -1.
                var configuration = Results.ChromeConfiguration.Replace("Chrome", "Safari");

                var run = client.Run("-m", "local", "-c", client.Write("config.xml", configuration), "-r", client.ResultPath);

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("No ExecutionList found with the properties Browser=Safari", run.Output);
            }
        }

        [Fact]
        public void ReportIntermediateResults_LogsEachEntryAndGivesFinalResultToExitCode()
        {
            using (var client = new ClientInstallation("ReportIntermediateResults", "True"))
            {
                var run = client.Run("-m", "local", "-r", client.ResultPath, "-x", "true");

                // With intermediate reporting, each of the four execution entries is logged. The
                // failed overall result then becomes exit code -1, even though the run itself
                // completed.
                Assert.Equal(4, Regex.Matches(run.Output, "LocalEntryExecutor: Finished ExecutionEntry").Count);
                Assert.Contains("Finished ExecutionEntry 'Pay by card' with result 'Failed'", run.Output);
                Assert.Equal("Failed", client.ReadResult().ExecutionState());
                Assert.Equal(-1, run.ExitCode);
            }
        }

        [Fact]
        public void ReportIntermediateResults_RefusesOtherResultTypes()
        {
            using (var client = new ClientInstallation("ReportIntermediateResults", "True"))
            {
                // Asking for nunit while ReportIntermediateResults is on is a combination the
                // client rejects with -1.
                var run = client.Run("-m", "local", "-r", client.ResultPath, "-t", "nunit");

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("Only result type 'junit' is supported when configuration 'ReportIntermediateResults' is active", run.Output);
            }
        }

        [Fact]
        public void ConsiderExecutionResultSetting_ExitCodeFollowsResult()
        {
            using (var client = new ClientInstallation("ConsiderExecutionResult", "True"))
            {
                // Replacing the Browser property with Stage=Draft selects lists whose result is
                // Skipped. With ConsiderExecutionResult on, that result becomes exit code -2,
                // which is 254 read as an sbyte.
                var configuration = Results.ChromeConfiguration.Replace("name='Browser'>Chrome", "name='Stage'>Draft");

                var run = client.Run("-m", "local", "-c", client.Write("config.xml", configuration), "-r", client.ResultPath);

                Assert.Equal("Skipped", client.ReadResult().ExecutionState());
                Assert.Equal(-2, run.ExitCode);
            }
        }
    }
}
