// Stand-in for the Automation Object Service (AOS): it receives the EnqueueCiTestEventsRequest that the client's
// AutomationObjectServiceHandler posts and queues its TestEvents at the DEX stand-in of this process. See Program.cs.
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Threading;
using TOSCAContinuousIntegration.TOSCACIClient.Dispatching;
using ToscaAutomationObjectServiceDataContract;

namespace ToscaServer
{
    public class AutomationObjectService
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ManagerService managerService;

        public AutomationObjectService(string url, ManagerService managerService)
        {
            this.managerService = managerService;
            listener.Prefixes.Add(url.TrimEnd('/') + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    context.Response.StatusCode = Handle(context.Request);
                }
                catch (Exception e)
                {
                    Console.WriteLine("AOS refused a request: " + e.Message);
                    context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                }

                context.Response.Close();
            }
        }

        private int Handle(HttpListenerRequest request)
        {
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.EndsWith("/" + AutomationObjectServiceHandler.EnqueueCiEventsPath))
            {
                return (int)HttpStatusCode.NotFound;
            }

            var enqueueRequest = (EnqueueCiTestEventsRequest)new DataContractJsonSerializer(typeof(EnqueueCiTestEventsRequest)).ReadObject(request.InputStream);
            Console.WriteLine($"AOS: CI client {enqueueRequest.CiClientId} enqueues " +
                              string.Join(", ", enqueueRequest.EventInfo.Select(e => $"'{e.Key}' (result folder {e.Value})")) +
                              $" of workspace '{enqueueRequest.WorkspaceRootName}'.");
            managerService.Enqueue(enqueueRequest.CiClientId, enqueueRequest.EventInfo.Select(e => e.Key));
            return (int)HttpStatusCode.OK;
        }
    }
}
