  using System;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments
{
    /// <summary>Implements a spec based parser for command line arguments.</summary>
    internal class CLArgumentParser
    {
        /// <summary>Parses the command line arguments and sets values to the classes properties.</summary>
        /// <param name="args">Array of the arguments.</param>
        /// <param name="arguments">The object holding the argument properties.</param>
        /// <exception cref="ParseException">Parsing of the arguments fails.</exception>
        public void ParseArguments(string[] args, object arguments)
        {
            // The usage method is looked up before parsing so its text is ready on failure.
            // Without one, the failure carries only a generic message.
            var methodData =
                ReflectionHelper.RetrieveMethod<UsageAttribute>(arguments);

            if (InternalParseArguments(args, arguments))
            {
                return;
            }

            if (methodData == null)
            {
                throw new ParseException("Unable to parse arguments.");
            }

            String text;
            UsageAttribute.InvokeMethod(arguments, methodData, out text);
            // The usage text goes to standard error and is also carried by the exception.
            Console.Error.Write(text);
            throw new ParseException(text);
        }

        /// <summary>Parses the arguments and assigns values to properties marked with an argument attribute.</summary>
        /// <param name="args">The command line arguments.</param>
        /// <param name="options">The object holding the argument properties.</param>
        /// <returns>True if parse was successfull, otherwise false.</returns>
        private bool InternalParseArguments(string[] args, object options)
        {
            var hasErrors = false;

            var map = ArgumentsMap.Create(options);
            // Defaults are applied before the arguments are read, so a value given on the command
            // line overrides them.
            map.SetDefaultValues(options);

            var argNameCandiate = "";

            foreach (var s in args)
            {
                if (string.IsNullOrEmpty(s))
                {
                    continue;
                }

                if (s[0] == '-')
                {
                    // Only two-character tokens such as "-a" name an argument, and longer dash
                    // tokens are ignored. A new name replaces a pending one that got no value, so
                    // "-a -b v" assigns v to b only.
                    if (s.Length == 2)
                    {
                        argNameCandiate = new string(s[1], 1);
                    }
                    
                }
                else if (!string.IsNullOrEmpty(argNameCandiate))
                {
                    // An unknown name discards both the name and the value that follows it,
                    // without an error.
                    var data = map[argNameCandiate];

                    if (data != null)
                    {

                        if (data.SetValue(s, options))
                        {
                            argNameCandiate = "";
                        }
                        else
                        {
                            // The name stays pending after a failed conversion, so a later plain
                            // token retries the same argument. The parse as a whole still fails.
                            hasErrors = true;
                        }
                    }
                    else
                    {
                        argNameCandiate = "";
                    }
                }
            }

            // This also fails when the last name was never followed by a value.
            if (!map.CheckRequired() || !string.IsNullOrEmpty(argNameCandiate))
            {
                hasErrors = true;
            }
            
            return !hasErrors;
        }
    }
}
