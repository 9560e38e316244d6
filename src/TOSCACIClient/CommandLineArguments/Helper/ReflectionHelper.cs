  /*
   * Uses reflection to find the public members of an object's runtime type that carry a given
   * attribute, and pairs each member with its attribute instance. RetrievePropertyList returns
   * every matching property; the argument map is built from that list. RetrieveMethod returns one
   * matching instance method; the parser uses it to find the method that supplies the usage text.
   */
  using System;
using System.Collections.Generic;
using System.Reflection;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper
{
    internal static class ReflectionHelper
    {
        /// <summary>
        /// Retrieves a list of <code>PropertyInfo</code> objects and attributes 
        /// of all properties of class <code>T</code> having a attribute of type <code>TAttribute</code>.
        /// </summary>
        /// <param name="target">The object.</param>
        /// <returns>The found properties with their attributes; empty if none were found.</returns>
        public static IList<InvocationObjectAttributeResult<PropertyInfo,TAttribute>> RetrievePropertyList<TAttribute>(object target)
            where TAttribute : Attribute
        {
            var list  = new List<InvocationObjectAttributeResult<PropertyInfo, TAttribute>>();

            // A null target yields an empty list, never null, so callers can loop over the result
            // without checking it.
            if (target != null)
            {
                var properties = target.GetType().GetProperties();
                foreach (var propertyInfo in properties)
                {
                    if (propertyInfo != null && propertyInfo.CanRead && propertyInfo.CanWrite)
                    {
                        // GetSetMethod returns only a public setter, so properties with private or
                        // internal setters are skipped, as are static properties.
                        var setMethod = propertyInfo.GetSetMethod();
                        if (setMethod != null && !setMethod.IsStatic)
                        {
                            // Attributes of derived types also match, so searching for
                            // AbstractArgumentAttribute finds ArgumentAttribute on a property.
                            Attribute attribute = Attribute.GetCustomAttribute(
                                propertyInfo,
                                typeof(TAttribute),
                                false);
                            if (attribute != null)
                            {
                                list.Add(new InvocationObjectAttributeResult<PropertyInfo, TAttribute>(
                                    propertyInfo,
                                    (TAttribute)attribute));
                            }
                        }
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// Retrieves a <code>InvocationObjectAttributeResult</code> of a class' method marked with attribute <code>TAttribute</code>.
        /// </summary>
        /// <param name="target">The object.</param>
        public static InvocationObjectAttributeResult<MethodInfo, TAttribute> RetrieveMethod<TAttribute>(object target)
            where TAttribute : Attribute
        {
            // Unlike RetrievePropertyList, this method has no null check, so target must not be
            // null.
            var methods = target.GetType().GetMethods();
            foreach (var methodInfo in methods)
            {
                if (!methodInfo.IsStatic)
                {
                    Attribute attribute = Attribute.GetCustomAttribute(
                        methodInfo,
                        typeof(TAttribute),
                        false);
                    if (attribute != null)
                    {
                        // If several methods carry the attribute, the first one GetMethods yields
                        // is returned, and that order is not fixed.
                        return new InvocationObjectAttributeResult<MethodInfo, TAttribute>(
                            methodInfo,
                            (TAttribute)attribute);
                    }
                }
            }
            return null;
        }    
    }
}
