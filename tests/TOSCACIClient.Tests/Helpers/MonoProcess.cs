/*
 * Starts a program under mono with redirected output and error, and collects both streams line by
 * line into one shared buffer as they arrive. Start returns at once, so a caller can wait for a
 * marker line with WaitFor and end the program with Dispose. Run instead waits up to two minutes
 * for the program to exit, and it returns only after all output has been collected.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers
{
    /// <summary>
    /// A program of this build run under Mono, with its standard output and error collected together.
    /// </summary>
    internal sealed class MonoProcess : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// The two event handlers write to this builder from pool threads while Output reads it, so
        /// every access locks on the builder itself.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        private MonoProcess(string program, string[] arguments, string workspacePath)
        {
            // Each argument, including the program path, is wrapped in double quotes, so a path or
            // value with spaces reaches the program as one argument.
            var startInfo = new ProcessStartInfo("mono", string.Join(" ", new[] { program }.Concat(arguments).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            startInfo.EnvironmentVariables["TOSCA_WORKSPACE"] = workspacePath;
            process = Process.Start(startInfo);
            // The handlers are attached before reading starts, so no line can be raised while
            // nothing is subscribed.
            process.OutputDataReceived += Collect;
            process.ErrorDataReceived += Collect;
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        /// <summary>The exit code as the program set it (-1, not 255).</summary>
        public int ExitCode => (sbyte)process.ExitCode;

        public string Output
        {
            get
            {
                lock (output)
                {
                    return output.ToString();
                }
            }
        }

        public static MonoProcess Start(string program, string[] arguments, string workspacePath)
        {
            return new MonoProcess(program, arguments, workspacePath);
        }

        public static MonoProcess Run(string program, string[] arguments, string workspacePath)
        {
            var run = new MonoProcess(program, arguments, workspacePath);
            // On timeout, Dispose kills the program, and everything it wrote so far goes into the
            // exception message.
            if (!run.process.WaitForExit(120000))
            {
                run.Dispose();
                throw new TimeoutException("Still running after two minutes: " + program + Environment.NewLine + run.Output);
            }

            // The untimed wait also waits for the redirected streams to end, so Output holds every
            // line once Run returns.
            run.process.WaitForExit();
            return run;
        }

        /// <summary>Waits until the program has written the text.</summary>
        public void WaitFor(string text)
        {
            // Polls every 100 ms. Waited counts sleeps rather than real time, and the loop gives
            // up after just over 30 seconds or as soon as the program has exited without writing
            // the text.
            for (var waited = 0; !Output.Contains(text); waited += 100)
            {
                if (waited > 30000 || process.HasExited)
                {
                    throw new TimeoutException($"'{text}' did not come: {Output}");
                }

                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            // Only a program that is still running is killed, and the wait after Kill makes sure
            // it has ended before Dispose returns.
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        private void Collect(object sender, DataReceivedEventArgs line)
        {
            lock (output)
            {
                // When a stream ends, Data is null, which appends only a line break.
                output.AppendLine(line.Data);
            }
        }
    }
}
