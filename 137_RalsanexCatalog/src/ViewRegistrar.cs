/*
 * Creates view instances by type, first through constructor delegates registered for that type
 * and, failing those, through reflection on the type itself. It also keeps optional presenter and
 * service model constructors per view type for lookup by other code. All three tables are static,
 * so registrations last for the life of the process and are shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Catalog
{
    public static class ViewRegistrar
    {
        private static readonly Type[] ctorParametersTypesMatch = Type.EmptyTypes;
        private static readonly Type[] ctorNoParameter = Type.EmptyTypes;

        private static readonly Dictionary<Type, List<ViewCtor>> ctors = new Dictionary<Type, List<ViewCtor>>();
        private static readonly Dictionary<Type, PresenterCtor> presenterCtors = new Dictionary<Type, PresenterCtor>();
        private static readonly Dictionary<Type, ServiceModelCtor> serviceModelsCtors = new Dictionary<Type, ServiceModelCtor>();

        /// <summary>
        /// Several delegates may be registered per view type; one equal to a delegate already in
        /// the list is ignored, so repeated registration does not make Create call it twice.
        /// </summary>
        public static void Register<TView>(ViewCtor ctor)
            where TView : class
        {
            if (ctors.ContainsKey(typeof(TView)))
            {
                if (!ctors[typeof(TView)].Contains(ctor))
                    ctors[typeof(TView)].Add(ctor);
            }
            else
            {
                var list = new List<ViewCtor> { ctor };
                ctors[typeof(TView)] = list;
            }
        }

        /// <summary>
        /// Presenter and service model constructors replace earlier ones for the same view type; a
        /// null argument keeps whatever was registered before.
        /// </summary>
        public static void Register<TView>(ViewCtor ctor, PresenterCtor presenterCtor, ServiceModelCtor serviceModelCtor)
            where TView : class
        {
            Register<TView>(ctor);

            if (presenterCtor != null)
                presenterCtors[typeof(TView)] = presenterCtor;

            if (serviceModelCtor != null)
                serviceModelsCtors[typeof(TView)] = serviceModelCtor;
        }

        /// <summary>
        /// Delegates are tried in registration order; a result that is null or not a TView moves on
        /// to the next. Without a result, the public parameterless constructor is used, then the
        /// first public static method, in the order reflection lists them, whose return type is
        /// exactly TView. Returns null when nothing applies.
        /// </summary>
        public static TView Create<TView>()
            where TView : class
        {
            TView result = null;

            if (ctors.ContainsKey(typeof(TView)))
            {
                foreach (var ctor in ctors[typeof(TView)])
                {
                    result = ctor() as TView;

                    if (result != null)
                        break;
                }
            }

            if (result == null)
            {
                Type type = typeof(TView);
                ConstructorInfo ci = type.GetConstructor(ctorParametersTypesMatch);

                if (ci != null)
                    result = ci.Invoke(new object[0]) as TView;
                else
                {
                    ci = type.GetConstructor(ctorNoParameter);

                    if (ci != null)
                        result = ci.Invoke(null) as TView;
                }

                if (result == null)
                {
                    // Looking for a static member construction
                    MethodInfo[] info = type.GetMethods(BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public);
                    
                    if (info != null)
                    {
                        foreach (MethodInfo mi in info)
                        {
                            // Looking for a static method with return of our own type
                            if (mi.ReturnType == type)
                            {
                                // Looks the name up again with no parameter types, so only the
                                // parameterless method of that name is invoked; the first one
                                // found ends the search.
                                MethodInfo mi2 = type.GetMethod(mi.Name, ctorParametersTypesMatch);

                                if (mi2 != null)
                                {
                                    result = mi2.Invoke(null, new object[0]) as TView;
                                    break;
                                }
                            }
                        }
                    }

                }
            }

            return result;
        }

        internal static ServiceModelCtor GetServiceModelsCtor(Type viewType)
        {
            // Returns null for view types registered without a service model constructor.
            if (serviceModelsCtors.ContainsKey(viewType))
                return serviceModelsCtors[viewType];
            
            return null;
        }

        public static PresenterCtor GetPresenterCtor(Type viewType)
        {
            if (presenterCtors.ContainsKey(viewType))
                return presenterCtors[viewType];

            return null;
        }
    }
}
