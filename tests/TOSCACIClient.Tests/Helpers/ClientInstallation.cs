/*
 * Gives each test a throwaway installation of the client. The constructor copies the built
 * executable, its config, ToscaStubs.dll and ToscaServer.exe from the test assembly's folder into
 * a fresh temp folder, applies the given settings and writes the workspace. Tests then write input
 * files there, run the copy through MonoProcess and read result.xml back. Dispose deletes the
 * folder with everything the run left in it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers
{
    /// <summary>
    /// A copy of the built client in a folder of its own, with its own TOSCACIClient.exe.config and Tosca workspace.
    /// </summary>
    internal sealed class ClientInstallation : IDisposable
    {
        /// <summary>
        /// The lists are set up so that the selection rules can be told apart. Smoke and Checkout
        /// are CI lists with different browsers, Regression is not CI but uses Chrome, and Drafts
        /// has neither property. The outcomes cover Passed, Failed and NoResult.
        /// </summary>
        public const string WorkspaceXml = @"<Workspace>
  <ExecutionList Name='Smoke' UniqueId='el-smoke'>
    <Property Name='ContinuousIntegration' Value='True' /><Property Name='Browser' Value='Chrome' />
    <ExecutionEntry Name='Login' UniqueId='ee-login' Outcome='Passed' Log='Logged in' />
    <ExecutionEntry Name='Search' UniqueId='ee-search' Outcome='Passed' Log='Found' />
  </ExecutionList>
  <ExecutionList Name='Checkout' UniqueId='el-checkout'>
    <Property Name='ContinuousIntegration' Value='True' /><Property Name='Browser' Value='Firefox' />
    <ExecutionEntry Name='Pay by card' UniqueId='ee-card' Outcome='Failed' Log='Payment page did not load' />
    <ExecutionEntry Name='Pay by invoice' UniqueId='ee-invoice' Outcome='NoResult' Log='Not run' />
  </ExecutionList>
  <ExecutionList Name='Regression' UniqueId='el-regression'>
    <Property Name='ContinuousIntegration' Value='False' /><Property Name='Browser' Value='Chrome' />
    <ExecutionEntry Name='Profile' UniqueId='ee-profile' Outcome='Passed' Log='Saved' />
  </ExecutionList>
  <ExecutionList Name='Drafts' UniqueId='el-drafts'>
    <Property Name='Stage' Value='Draft' />
    <ExecutionEntry Name='Draft' UniqueId='ee-draft' Outcome='NoResult' Log='Not run' />
  </ExecutionList>
  <TestEvent Name='Nightly' UniqueId='te-nightly'><ExecutionList>Smoke</ExecutionList><ExecutionList>Checkout</ExecutionList></TestEvent>
  <TestEvent Name='Weekly' UniqueId='te-weekly'><ExecutionList>Regression</ExecutionList></TestEvent>
</Workspace>";

        /// <summary>
        /// This is the test assembly's folder, and the four copied files must be found next to it.
        /// </summary>
        private static readonly string BuildFolder = Path.GetDirectoryName(typeof(ClientInstallation).Assembly.Location);

        /// <param name="settings">Settings written into this copy's TOSCACIClient.exe.config, by name.</param>
        public ClientInstallation(params string[] settings)
        {
            // A new GUID per instance keeps each installation in its own folder, even when tests
            // run at the same time.
            Folder = Path.Combine(Path.GetTempPath(), "TOSCACIClient.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (var file in new[] { "TOSCACIClient.exe", "TOSCACIClient.exe.config", "ToscaStubs.dll", "ToscaServer.exe" })
            {
                // File.Copy throws here if a build file is missing; the folder is new, so the copy
                // cannot clash with an existing file.
                File.Copy(Path.Combine(BuildFolder, file), Path.Combine(Folder, file));
            }

            SetSettings(settings);
            WorkspacePath = Write("workspace.xml", WorkspaceXml);
        }

        public string Folder { get; }

        public string WorkspacePath { get; }

        public string ResultPath => Path.Combine(Folder, "result.xml");

        public string Write(string fileName, string content)
        {
            var path = Path.Combine(Folder, fileName);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Writes settings, by name and value, into this copy's TOSCACIClient.exe.config.</summary>
        public void SetSettings(params string[] settings)
        {
            var configPath = Path.Combine(Folder, "TOSCACIClient.exe.config");
            var config = File.ReadAllText(configPath);
            // Settings come as name and value pairs, so ("PollingInterval", "50") gives one pass
            // with i = 0. A trailing name without a value is skipped, because i + 1 must be in
            // range.
            for (var i = 0; i + 1 < settings.Length; i += 2)
            {
                var value = settings[i + 1];
                // The pattern finds the setting by its exact name and keeps the whitespace after
                // it as group 1. It then replaces either an empty value element or a filled one; a
                // name absent from the config matches nothing and leaves the file unchanged. The
                // replacement is a lambda, so a $ in the value is written as it stands rather than
                // read as a group reference.
                config = Regex.Replace(config, $@"(<setting name=""{settings[i]}"" serializeAs=""String"">\s*)(<value\s*/>|<value>[^<]*</value>)",
                    match => match.Groups[1].Value + $"<value>{value}</value>");
            }

            File.WriteAllText(configPath, config);
        }

        /// <summary>Runs TOSCACIClient.exe under Mono, as a CI server does.</summary>
        public MonoProcess Run(params string[] arguments)
        {
            // Running the copy rather than the build output makes the client read this folder's
            // TOSCACIClient.exe.config.
            return MonoProcess.Run(Path.Combine(Folder, "TOSCACIClient.exe"), arguments, WorkspacePath);
        }

        public XmlDocument ReadResult()
        {
            var document = new XmlDocument();
            // This throws if the run wrote no result.xml.
            document.Load(ResultPath);
            return document;
        }

        public void Dispose()
        {
            // The delete is recursive, so input files and results go along with the copied
            // binaries.
            Directory.Delete(Folder, true);
        }
    }
}
