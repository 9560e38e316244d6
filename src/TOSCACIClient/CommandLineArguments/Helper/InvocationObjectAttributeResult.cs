  using System;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper
{
    /// <summary>
    /// Represents a search result of <code>ReflectionHelper</code> class.
    /// Holds a property- or methodinfo object and the corresponding attribute.
    /// </summary>
    /// <typeparam name="TInvocationObject">The type of the invocation object.</typeparam>
    /// <typeparam name="TAttribute">The type of the attribute object.</typeparam>
    internal class InvocationObjectAttributeResult<TInvocationObject, TAttribute>
        where TInvocationObject : class
        where TAttribute : Attribute
    {
        /// <summary>
        /// Both references are fixed at construction, so a result cannot be repointed after the
        /// search.
        /// </summary>
        private readonly TInvocationObject invocationObject;
        private readonly TAttribute attributeObject;

        #region Constructors
        /// <summary>
        /// Initializes a new <code>InvocationObjectAttributeResult</code>.
        /// </summary>
        /// <param name="invocationObject">The invocation object.</param>
        /// <param name="attributeObject">The attribute object.</param>
        public InvocationObjectAttributeResult(TInvocationObject invocationObject, TAttribute attributeObject)
        {
            // Neither argument is checked for null. UsageAttribute.InvokeMethod dereferences
            // InvocationObject without a check.
            this.invocationObject = invocationObject;
            this.attributeObject = attributeObject;
        }
        #endregion


        #region Properties

        /// <summary>
        /// The invocation object.
        /// </summary>
        public TInvocationObject InvocationObject
        {
            get { return invocationObject; }
        }

        /// <summary>
        /// The attribute object.
        /// </summary>
        public TAttribute AttributeObject
        {
            get { return attributeObject; }
        }
        #endregion
    }
}
