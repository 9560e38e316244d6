/*
 * Drives CiDispatcher's polling against an in-memory IRemoteExecutionServiceClient that answers
 * GetExecutionInfo from a queue. Each test scripts the answers in order and then checks which
 * hashes were sent, which execution ids were stopped, what the result handler received and what
 * ResultDocument the dispatcher kept. The constructor turns on intermediate results and sets a
 * polling interval of 1 in the process-wide Settings.Default before building the dispatcher and
 * connecting it to the fake. Dispose reloads the settings, which discards these values.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using TOSCAContinuousIntegration.TOSCACIClient.Dispatching;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class CiDispatcherPollingTests : IDisposable
    {
        /// <summary>
        /// This is the smallest document whose executionState the tests read; Replace turns it into
        /// a Failed result for the foreign execution.
        /// </summary>
        private const string PassedResult = "<testResult><executionState>Passed</executionState></testResult>";
        private readonly FakeRemoteExecutionService service = new FakeRemoteExecutionService();
        private readonly RecordingResultHandler resultHandler = new RecordingResultHandler();
        private readonly CiDispatcher dispatcher;

        public CiDispatcherPollingTests()
        {
            Settings.Default.ReportIntermediateResults = true;
            Settings.Default.PollingInterval = 1;
            dispatcher = new CiDispatcher(new Program.DistributedArguments(), resultHandler);
            dispatcher.Connect(service);
        }

        [Fact]
        public void ExecutionOfAnotherClient_IsStopped()
        {
            // The first two answers carry an id other than the one StartExecuteWithoutConfig
            // returned. The dispatcher is expected to stop that execution and keep polling until
            // its own finished result arrives, then stop its own. Its Failed result must never
            // reach the handler, even with intermediate reporting on.
            var other = Guid.NewGuid();
            service.Answers.Enqueue(new ExecutionStarting { Id = other });
            service.Answers.Enqueue(Result(other, new byte[] { 1 }, true, PassedResult.Replace("Passed", "Failed")));
            service.Answers.Enqueue(Result(service.Id, new byte[] { 2 }, true, PassedResult));

            dispatcher.Execute();

            Assert.Equal(new[] { other, service.Id }, service.Stopped);
            Assert.All(resultHandler.Results, result => Assert.Equal("Passed", result.ExecutionState()));
            Assert.Equal("Passed", dispatcher.ResultDocument.ExecutionState());
        }

        [Fact]
        public void ExecutionOfAnotherClient_ThenNoExecutionRunning_WritesNoResult()
        {
            var other = Guid.NewGuid();
            // This is like the test above, but NoExecutionRunning follows the foreign result. Only
            // the foreign id is expected to be stopped, nothing is handled and ResultDocument
            // stays null.
            service.Answers.Enqueue(Result(other, new byte[] { 1 }, true, PassedResult));
            service.Answers.Enqueue(new NoExecutionRunning());

            dispatcher.Execute();

            Assert.Equal(new[] { other }, service.Stopped);
            Assert.Empty(resultHandler.Results);
            Assert.Null(dispatcher.ResultDocument);
        }

        [Fact]
        public void SameAsPreviousInfo_KeepsPollingWithTheLastHash()
        {
            // The first poll sends a null hash and gets an unfinished result with hash {1}.
            // SameAsPreviousInfo carries no hash, so the third poll is expected to send {1} again
            // rather than null.
            service.Answers.Enqueue(Result(service.Id, new byte[] { 1 }, false, null));
            service.Answers.Enqueue(new SameAsPreviousInfo());
            service.Answers.Enqueue(Result(service.Id, new byte[] { 2 }, true, PassedResult));

            dispatcher.Execute();

            Assert.Equal(new[] { null, new byte[] { 1 }, new byte[] { 1 } }, service.SentHashes);
            Assert.Equal(new[] { service.Id }, service.Stopped);
            Assert.Equal("Passed", dispatcher.ResultDocument.ExecutionState());
        }

        [Fact]
        public void NoExecutionRunning_EndsPolling()
        {
            // After ExecutionStarting with the dispatcher's own id, NoExecutionRunning must end
            // the loop: both answers are used, nothing is stopped and no result is kept.
            service.Answers.Enqueue(new ExecutionStarting { Id = service.Id });
            service.Answers.Enqueue(new NoExecutionRunning());

            dispatcher.Execute();

            Assert.Empty(service.Answers);
            Assert.Empty(service.Stopped);
            Assert.Null(dispatcher.ResultDocument);
        }

        [Fact]
        public void Result_KeepsCharactersOutsideTheBasicPlane_AndDropsInvalidOnes()
        {
            // The log holds a character above U+FFFF, which is a surrogate pair in UTF-16, and
            // U+0001, which XML 1.0 does not allow. The expected text keeps the pair and loses
            // U+0001.
            service.Answers.Enqueue(Result(service.Id, new byte[] { 1 }, true, "<testResult><log>Cart \U0001F6D2\u0001</log></testResult>"));

            dispatcher.Execute();

            Assert.Equal("Cart \U0001F6D2", dispatcher.ResultDocument.SelectSingleNode("testResult/log").InnerText);
        }

        [Fact]
        public void Dispose_ClosesTheServiceClient()
        {
            // A real WCF client is built but never called, so nothing needs to listen at that
            // address. Connect puts it in place of the fake, and disposing the dispatcher is
            // expected to close it.
            var client = new RemoteExecutionServiceClient(new BasicHttpBinding(), new EndpointAddress("http://localhost:8090/RemoteExecutionService"));
            dispatcher.Connect(client);

            dispatcher.Dispose();

            Assert.Equal(CommunicationState.Closed, client.State);
        }

        public void Dispose()
        {
            Settings.Default.Reload();
        }

        /// <summary>
        /// This builds an answer for one execution with a single entry. finished marks that entry
        /// done; an unfinished one is what keeps the dispatcher polling in the hash test.
        /// </summary>
        private static CIExecutionResult Result(Guid id, byte[] hash, bool finished, string currentResult)
        {
            return new CIExecutionResult
            {
                Id = id,
                Hash = hash,
                CurrentResult = currentResult,
                ExecutionEntryInfos = new[] { new ExecutionEntryInfo { UniqueId = "ee-1", Name = "Login", Result = "Passed", Finished = finished } }
            };
        }

        /// <summary>
        /// Dequeue throws InvalidOperationException once the script is used up, so a dispatcher
        /// that polls more often than scripted fails the test. The three calls the tests never make
        /// throw NotSupportedException.
        /// </summary>
        private sealed class FakeRemoteExecutionService : IRemoteExecutionServiceClient
        {
            public readonly Guid Id = Guid.NewGuid();
            public readonly Queue<CIExecutionInfo> Answers = new Queue<CIExecutionInfo>();
            public readonly List<byte[]> SentHashes = new List<byte[]>();
            public readonly List<Guid> Stopped = new List<Guid>();

            public ServiceEndpoint Endpoint => null;

            public Guid StartExecuteWithoutConfig(string usernameHash, string passwordHash) => Id;

            public CIExecutionInfo GetExecutionInfo(byte[] previousHash)
            {
                SentHashes.Add(previousHash);
                return Answers.Dequeue();
            }

            public void StopExecution(Guid id) => Stopped.Add(id);

            public string ExecuteWithConfig(string usernameHash, string passwordHash, string config, string resultType) => throw new NotSupportedException();

            public string ExecuteWithoutConfig(string usernameHash, string passwordHash, string resultType) => throw new NotSupportedException();

            public Guid StartExecuteWithConfig(string usernameHash, string passwordHash, string config) => throw new NotSupportedException();
        }

        private sealed class RecordingResultHandler : IXmlResultHandler
        {
            public readonly List<XmlDocument> Results = new List<XmlDocument>();

            public string ResultFilePath => string.Empty;

            public void HandleResult(XmlDocument result) => Results.Add(result);
        }
    }
}
