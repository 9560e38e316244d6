// Stand-in for the Remote Execution Service: it checks the client's hashed credentials and runs the tests through
// the client's own TOSCACIExecution code on the Tosca Commander stand-in. See Program.cs.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACIExecution.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Encryption;

namespace ToscaServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RemoteExecutionService : IRemoteExecutionService
    {
        private readonly string userHash;
        private readonly string passwordHash;
        private CIExecutionManager execution;
        private Guid executionId;
        private bool startAnnounced;

        /// <param name="user">The user name accepted; null accepts any credentials.</param>
        /// <param name="password">The password accepted.</param>
        public RemoteExecutionService(string user, string password)
        {
            if (user != null)
            {
                userHash = HashingHandler.Hash(user, Settings.Default.HashingAlgorithm);
                passwordHash = HashingHandler.Hash(password, Settings.Default.HashingAlgorithm);
            }
        }

        public string ExecuteWithConfig(string usernameHash, string passwordHash, string config, string resultType)
        {
            Authorize(usernameHash, passwordHash);
            return Answer(() => new CIExecutionManager().ExecuteTest(resultType, config));
        }

        public string ExecuteWithoutConfig(string usernameHash, string passwordHash, string resultType)
        {
            Authorize(usernameHash, passwordHash);
            return Answer(() => new CIExecutionManager().ExecuteTest(resultType));
        }

        public Guid StartExecuteWithConfig(string usernameHash, string passwordHash, string config)
        {
            Authorize(usernameHash, passwordHash);
            return Answer(() => Start(CITestExecutionController.GetTestConfigurationDocument(config)));
        }

        public Guid StartExecuteWithoutConfig(string usernameHash, string passwordHash)
        {
            Authorize(usernameHash, passwordHash);
            return Answer(() => Start(null));
        }

        /// <summary>
        /// The id of a new execution first, then, each call, the result with one more entry finished.
        /// </summary>
        public CIExecutionInfo GetExecutionInfo(byte[] previousHash)
        {
            if (execution == null)
            {
                return new NoExecutionRunning();
            }

            if (!startAnnounced)
            {
                startAnnounced = true;
                return new ExecutionStarting { Id = executionId };
            }

            var finished = execution.RunNextEntry();
            if (finished != null)
            {
                Console.WriteLine($"Execution {executionId}: finished '{finished.Name}' with result '{finished.Result}'.");
            }

            var currentResult = Util.CreateXmlFromTypedTestResult(execution.CreateResult()).OuterXml;
            byte[] hash;
            using (var sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(currentResult));
            }

            if (previousHash != null && previousHash.SequenceEqual(hash))
            {
                return new SameAsPreviousInfo();
            }

            return new CIExecutionResult
            {
                Id = executionId,
                Hash = hash,
                ExecutionEntryInfos = execution.ExecutionEntryInfos,
                CurrentResult = currentResult
            };
        }

        public void StopExecution(Guid id)
        {
            if (execution != null && id == executionId)
            {
                Console.WriteLine($"Execution {id} stopped.");
                execution = null;
            }
        }

        private Guid Start(XmlDocument configuration)
        {
            var manager = new CIExecutionManager();
            manager.Start(configuration);
            execution = manager;
            executionId = Guid.NewGuid();
            startAnnounced = false;
            Console.WriteLine($"Execution {executionId} started.");
            return executionId;
        }

        private void Authorize(string usernameHash, string passwordHash)
        {
            if (userHash != null && (usernameHash != userHash || passwordHash != this.passwordHash))
            {
                throw Fault("The credentials were refused by the Remote Execution Service.");
            }
        }

        private static T Answer<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (Exception e)
            {
                throw Fault(e.Message);
            }
        }

        private static FaultException<ServiceFault> Fault(string message)
        {
            Console.WriteLine("Fault: " + message);
            return new FaultException<ServiceFault>(new ServiceFault { Message = message }, new FaultReason(message));
        }
    }
}
