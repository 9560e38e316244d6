/*
 * Runs CIExecutionManager inside the test process against the ClientInstallation workspace and
 * checks list selection, the refused result type, stepwise execution and NormalizeCase. The
 * constructor points the process-wide TOSCA_WORKSPACE at that workspace, and Dispose sets it back
 * to null before deleting the folder.
 */
using System;
using System.Linq;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACIExecution.Exceptions;
using TOSCAContinuousIntegration.TOSCACISharedLib.Extensions;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class ExecutionRuleTests : IDisposable
    {
        private readonly ClientInstallation installation = new ClientInstallation();

        public ExecutionRuleTests()
        {
            Environment.SetEnvironmentVariable("TOSCA_WORKSPACE", installation.WorkspacePath);
        }

        /// <summary>
        /// With no custom properties, only lists whose ContinuousIntegration is True are run: Smoke
        /// and Checkout. With Browser=chrome, every list whose Browser matches regardless of case
        /// is run, whatever its ContinuousIntegration: Smoke and Regression. With both properties a
        /// list must match all of them, leaving Smoke. Drafts is never chosen, and the second row
        /// shows that element and attribute names may use any case.
        /// </summary>
        [Theory]
        [InlineData("<testConfiguration />", "Smoke,Checkout")]
        [InlineData("<TestConfiguration><CustomProperties><CustomProperty Name='BROWSER'>chrome</CustomProperty></CustomProperties></TestConfiguration>", "Smoke,Regression")]
        [InlineData("<testConfiguration><customProperties><customProperty name='Browser'>Chrome</customProperty><customProperty name='ContinuousIntegration'>True</customProperty></customProperties></testConfiguration>", "Smoke")]
        public void Selection_MatchesAllCustomPropertiesOrElseContinuousIntegration(string configuration, string expectedLists)
        {
            var result = new XmlDocument();
            result.LoadXml(new CIExecutionManager().ExecuteTest("JUnit", configuration));

            Assert.Equal(expectedLists.Split(','), result.SuiteNames());
        }

        [Fact]
        public void ResultTypeOtherThanJUnit_IsRefused()
        {
            var exception = Assert.Throws<CIException>(() => new CIExecutionManager().ExecuteTest("nunit"));
            Assert.Contains("'nunit' is not supported", exception.Message);
        }

        [Fact]
        public void RunNextEntry_RunsOneEntryAtATimeUntilNoneIsLeft()
        {
            var manager = new CIExecutionManager();
            // Start(null) runs without a configuration, so the CI-marked lists are chosen. Smoke's
            // two entries and Checkout's two give the four infos checked below.
            manager.Start(null);

            Assert.Equal("ee-login", manager.RunNextEntry().UniqueId);
            Assert.Equal(new[] { true, false, false, false }, manager.ExecutionEntryInfos.Select(e => e.Finished));
            // With three of four entries still open, the status is Skipped. Once all have run it
            // is Failed, caused by Checkout's card entry.
            Assert.Equal("Skipped", manager.CreateResult().Status);
            while (manager.RunNextEntry() != null)
            {
            }

            Assert.Equal("Failed", manager.CreateResult().Status);
        }

        [Fact]
        public void NormalizeCase_LowersElementAndAttributeNamesAndKeepsValues()
        {
            var document = new XmlDocument();
            document.LoadXml("<TestConfiguration><TestEvents><TestEvent ResultFolder='False'>Nightly Run</TestEvent></TestEvents></TestConfiguration>");

            var normalized = document.NormalizeCase();

            // Element and attribute names are lowered, while the value False and the text Nightly
            // Run keep their case.
            Assert.Equal("<testconfiguration><testevents><testevent resultfolder=\"False\">Nightly Run</testevent></testevents></testconfiguration>",
                normalized.OuterXml);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TOSCA_WORKSPACE", null);
            installation.Dispose();
        }
    }
}
