using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.CastleWindsorIntegration
{
    /// <summary>
    /// Registers the typed factory interfaces of an assembly, those based on the given marker
    /// (ITypedFactory), with an implementation made by the container: Create... methods resolve
    /// their return type with the arguments passed by parameter name, Release... methods release
    /// (the container must have the TypedFactoryFacility).
    /// </summary>
    public static class AllTypedFactories
    {
        public static Descriptor FromAssemblyContaining(Type type)
        {
            return new Descriptor(Types.FromAssemblyContaining(type));
        }

        /// <summary>
        /// The assembly of the method that calls this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Descriptor FromThisAssembly()
        {
            return new Descriptor(Types.FromAssembly(Assembly.GetCallingAssembly()));
        }

        public sealed class Descriptor
        {
            private readonly FromAssemblyDescriptor m_types;

            internal Descriptor(FromAssemblyDescriptor types)
            {
                m_types = types;
            }

            public Descriptor IncludeNonPublicTypes()
            {
                m_types.IncludeNonPublicTypes();
                return this;
            }

            /// <summary>
            /// Each interface based on T becomes a typed factory for itself, under a name of its own and as a
            /// fallback: an installer that registers one of them again (106's scenario installers register their
            /// factories after 019's scan of their assembly) adds its own component, which then serves.
            /// </summary>
            public BasedOnDescriptor BasedOn<T>()
            {
                return m_types.BasedOn<T>().If(type => type.IsInterface).WithServiceSelf()
                    .Configure(c => c.Named(typeof(AllTypedFactories).Name + ":" + c.Implementation.FullName).IsFallback().AsFactory());
            }
        }
    }
}
