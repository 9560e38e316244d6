  using System;
using System.Reflection;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes
{
    /// <summary>
    /// Marker class to find a method providing the parser's usage information (string).
    /// 
    /// Method must have signature: public string .* ( ) { } 
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    internal class UsageAttribute : Attribute
    {
        /// <summary> Executes method marked with <code>UsageAttribute</code>.
        /// </summary>
        /// <param name="target"> The target to invoke the method upon.</param>
        /// <param name="data">The data of the method.</param>
        /// <param name="text"> The resulting information.</param>
        internal static void InvokeMethod(object target, InvocationObjectAttributeResult<MethodInfo, UsageAttribute> data, out string text)
        {
            text = null;
            var methodInfo = data.InvocationObject;

            // Only the return type and the parameter count are checked. Visibility is not, and a
            // mismatch throws MemberAccessException instead of yielding text.
            if (!CheckMethodSignature(methodInfo))
            {
                throw new MemberAccessException();
            }
            // The method is invoked with no arguments, so a null return leaves text null.
            text = (string)(methodInfo.Invoke(target, null));

        }

        /// <summary>Checks whether the method's signature is "public string .* ( ){}"</summary>
        /// <param name="value">The method to examine</param>
        /// <returns> True if valid otherwise false.</returns>
        private static bool CheckMethodSignature(MethodInfo value)
        {
            return value.ReturnType == typeof(string) && value.GetParameters().Length == 0;
        }
    }
}
