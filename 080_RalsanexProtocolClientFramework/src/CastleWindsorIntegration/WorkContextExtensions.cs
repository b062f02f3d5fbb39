using System;
using Castle.Windsor;
using Ralsanex.Protocol.CastleWindsorIntegration;

// In the namespace of IWorkContext, where its callers find it (they import only that namespace).
namespace Ralsanex.Kernos.Framework.Core
{
    public static class WorkContextExtensions
    {
        /// <summary>
        /// The container of the nearest Windsor work context from this one up through its parents:
        /// a plain work context opened under a Windsor one (the host's, a view's) shares its
        /// container.
        /// </summary>
        public static IWindsorContainer Container(this IWorkContext workContext)
        {
            for (var context = workContext; context != null; context = context.Parent)
            {
                var windsorWorkContext = context as WindsorWorkContext;
                if (windsorWorkContext != null)
                {
                    return windsorWorkContext.Container;
                }
            }
            throw new InvalidOperationException("The work context has no Windsor container.");
        }
    }
}
