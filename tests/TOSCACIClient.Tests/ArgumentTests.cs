/*
 * Checks the client's command-line handling in two ways: one run of the installed executable with
 * no mode, and direct calls of CLArgumentParser on a fresh Program.Arguments, which throw
 * ParseException on bad input.
 */
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class ArgumentTests
    {
        [Fact]
        public void WithoutMode_PrintsUsageAndExitsMinusOne()
        {
            using (var client = new ClientInstallation())
            {
                var run = client.Run("-r", client.ResultPath);

                Assert.Equal(-1, run.ExitCode);
                Assert.Contains("TOSCACIClient.exe -m local|distributed", run.Output);
            }
        }

        /// <summary>
        /// Each row is expected to be refused: a mode name the parser rejects, a result path with
        /// no mode, and -r left without its value at the end.
        /// </summary>
        [Theory]
        [InlineData("-m", "remote")]
        [InlineData("-r", "result.xml")]
        [InlineData("-m", "local", "-r")]
        public void InvalidArguments_AreRefused(params string[] args)
        {
            Assert.Throws<ParseException>(() => new CLArgumentParser().ParseArguments(args, new Program.Arguments()));
        }

        [Fact]
        public void ValidArguments_AreSetAndOtherModesFlagsIgnored()
        {
            var arguments = new Program.Arguments();

            // The expectations show that the mode name is matched regardless of case, that -x true
            // sets ConsiderExecutionResult, and that ResultFilePath stays empty when no -r is
            // given.
            new CLArgumentParser().ParseArguments(new[] { "-m", "Distributed", "-e", "http://localhost:1", "-x", "true" }, arguments);

            Assert.Equal(Program.ModeFor.distributed, arguments.Mode);
            Assert.True(arguments.ConsiderExecutionResult);
            Assert.Equal("", arguments.ResultFilePath);
        }
    }
}
