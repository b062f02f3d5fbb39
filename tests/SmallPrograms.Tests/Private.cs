using System.Reflection;

// The programs' windows, the registry and the environment variables of the stand-ins are shared by the tests.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SmallPrograms.Tests
{
    /// <summary>
    /// Reaches the forms' private members, where their jobs run.
    /// </summary>
    internal static class Private
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Flags).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Flags).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Flags).SetValue(target, value);
        }
    }
}
