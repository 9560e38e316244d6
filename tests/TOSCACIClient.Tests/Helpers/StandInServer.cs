/*
 * Starts the server program from the client installation's folder under mono, using the
 * installation's workspace, and blocks until the server reports that it is ready. Each of its
 * three services gets its own loopback port, and tests pass the URLs built from these ports to the
 * client. Dispose ends the server program.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers
{
    /// <summary>
    /// The stand-in ToscaServer of stubs/, on free loopback ports, running the tests of the installation's workspace.
    /// </summary>
    internal sealed class StandInServer : IDisposable
    {
        private readonly MonoProcess process;

        /// <param name="installation">Whose workspace the server runs.</param>
        /// <param name="credentials">User and password the Remote Execution Service accepts; none accepts any.</param>
        public StandInServer(ClientInstallation installation, params string[] credentials)
        {
            RemoteExecutionServiceUrl = $"http://localhost:{FreePort()}/RemoteExecutionService";
            ManagerServiceUrl = $"http://localhost:{FreePort()}/DistributionServerService/ManagerService.svc";
            AutomationObjectServiceUrl = $"http://localhost:{FreePort()}";
            var arguments = new[] { "-r", RemoteExecutionServiceUrl, "-d", ManagerServiceUrl, "-a", AutomationObjectServiceUrl };
            // Credentials are passed only when exactly two values are given, user first and then
            // password. With none, or any other count, the server starts without -u and -p.
            if (credentials.Length == 2)
            {
                arguments = new[] { "-u", credentials[0], "-p", credentials[1] }.Concat(arguments).ToArray();
            }

            process = MonoProcess.Start(Path.Combine(installation.Folder, "ToscaServer.exe"), arguments, installation.WorkspacePath);
            // The constructor returns only after the server has written its ready line. Otherwise
            // it throws TimeoutException after about 30 seconds, or as soon as the server exits.
            process.WaitFor("ToscaServer ready.");
        }

        public string RemoteExecutionServiceUrl { get; }

        public string ManagerServiceUrl { get; }

        public string AutomationObjectServiceUrl { get; }

        public string Output => process.Output;

        public void Dispose()
        {
            process.Dispose();
        }

        internal static int FreePort()
        {
            // Port 0 lets the system pick an unused loopback port, which is read back from the
            // bound endpoint after Start.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
