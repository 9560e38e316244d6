// Stand-in server for the services the TOSCA CI Client calls: the Remote Execution Service (it runs Tosca on its own
// machine), the DEX server's ManagerService (it commands the agents that run the tests) and the Automation Object
// Service. They can't be had here: this one program hosts them on this machine's loopback, with WCF for the two
// contracts the client holds, and runs the tests of the Tosca workspace named by TOSCA_WORKSPACE.
//
//   mono ToscaServer.exe [-r <Remote Execution Service url>] [-d <ManagerService url>] [-a <AOS url>] [-u <user> -p <password>]
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using TOSCAContinuousIntegration.TOSCACIClient.ManagerService;
using TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;

namespace ToscaServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>
            {
                ["-r"] = "http://localhost:8090/RemoteExecutionService",
                ["-d"] = "http://localhost:5007/DistributionServerService/ManagerService.svc",
                ["-a"] = "http://localhost:5006"
            };
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i]] = args[i + 1];
            }

            options.TryGetValue("-u", out var user);
            options.TryGetValue("-p", out var password);

            var managerService = new ManagerService();
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            var remoteExecutionHost = new ServiceHost(new RemoteExecutionService(user, password), new Uri(options["-r"]));
            remoteExecutionHost.AddServiceEndpoint(typeof(IRemoteExecutionService), binding, string.Empty);
            remoteExecutionHost.Open();

            var managerHost = new ServiceHost(managerService, new Uri(options["-d"]));
            managerHost.AddServiceEndpoint(typeof(IManagerService), binding, string.Empty);
            managerHost.Open();

            new AutomationObjectService(options["-a"], managerService).Start();

            Console.WriteLine($"Remote Execution Service: {options["-r"]}");
            Console.WriteLine($"DEX ManagerService: {options["-d"]}");
            Console.WriteLine($"Automation Object Service: {options["-a"]}");
            Console.WriteLine("ToscaServer ready.");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
