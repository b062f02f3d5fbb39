/*
 * A proxy hook that intercepts every method except those marked with NonProxiedAttribute; because
 * inherit is true, the attribute also counts when it is on an overridden base declaration. All
 * instances compare equal and share one hash code, so any two hooks of this exact type are treated
 * as the same hook.
 */
using System;
using System.Reflection;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    [Serializable]
    public class NonProxiedGenerationHook : ProxyGenerationHookBase
    {
        public override bool ShouldInterceptMethod(Type type, MethodInfo methodInfo)
        {
            bool interceptMethod = true;
            if (methodInfo.IsDefined(typeof(NonProxiedAttribute), true))
            {
                interceptMethod = false;
            }

            return interceptMethod;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact type, so an instance of a subclass never equals this one.
            return obj != null &&
                    obj.GetType() == typeof (NonProxiedGenerationHook);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        public static bool operator ==(NonProxiedGenerationHook left, NonProxiedGenerationHook right)
        {
            // The static object.Equals handles nulls, so two null operands compare equal.
            return Equals(left, right);
        }

        public static bool operator !=(NonProxiedGenerationHook left, NonProxiedGenerationHook right)
        {
            return !Equals(left, right);
        }
    }
}
