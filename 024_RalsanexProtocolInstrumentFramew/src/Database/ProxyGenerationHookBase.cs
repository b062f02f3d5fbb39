using System;
using System.Reflection;
using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Castle hook base that intercepts nothing itself; subclasses decide per method in
    /// ShouldInterceptMethod.
    /// </summary>
    [Serializable]
    public abstract class ProxyGenerationHookBase : IProxyGenerationHook
    {
        /// <summary>
        /// Determines whether a particular method should be intercepted or not.
        /// </summary>
        /// <param name="type">The type being proxied.</param>
        /// <param name="methodInfo">The method being proxied.</param>
        /// <returns>True if the method should be proxied, otherwise false.</returns>
        public abstract bool ShouldInterceptMethod(Type type, MethodInfo methodInfo);

        public void NonProxyableMemberNotification(Type type, MemberInfo memberInfo)
        {
            // Do nothing
        }

        public void MethodsInspected()
        {
            // Do nothing
        }

        protected bool IsPropertyAccessor(MethodInfo method)
        {
            return IsPropertySetter(method) || IsPropertyGetter(method);
        }

        protected bool IsPropertySetter(MethodInfo method)
        {
            var methodName = method.Name;

            // IsSpecialName together with the set_ prefix filters out ordinary methods that merely
            // start with set_.
            return method.IsSpecialName && methodName.StartsWith("set_", StringComparison.Ordinal);
        }

        protected bool IsPropertyGetter(MethodInfo method)
        {
            var methodName = method.Name;

            return method.IsSpecialName && methodName.StartsWith("get_", StringComparison.Ordinal);
        }
    }
}
