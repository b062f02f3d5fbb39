using System;
using System.Collections;
using System.Reflection;
using Castle.MicroKernel;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// This class is reponsible for providing helper methods to parse arguments 
    /// for the  Presenter.
    /// </summary>
    public static class ApplicationBuilderHelper
    {
        /// <summary>
        /// Adds value under the name of TType's constructor parameter matching paramType; nothing
        /// is added when no parameter matches or value is null, and Add throws if the name is
        /// already present.
        /// </summary>
        public static void AddParameter<TType>(ref Hashtable parameters, Type paramType, object value)
            where TType : class
        {
            string paramName = GetConstructorParamName<TType>(paramType);

            if (!string.IsNullOrEmpty(paramName) && value != null)
            {
                parameters.Add(paramName, value);
            }
        }

        /// <summary>
        /// Hands the parameters, keyed by constructor parameter name, to the container as named
        /// arguments.
        /// </summary>
        public static Arguments ToArguments(Hashtable parameters)
        {
            Arguments arguments = new Arguments();
            foreach (DictionaryEntry parameter in parameters)
            {
                arguments.AddNamed((string)parameter.Key, parameter.Value);
            }
            return arguments;
        }

        /// <summary>
        /// Searches every public constructor of TType. An exact type match returns at once. A
        /// parameter whose type implements paramType, or that paramType implements, is kept as a fallback, and a later one
        /// overrides an earlier one. Empty string means no match.
        /// </summary>
        private static string GetConstructorParamName<TType>(Type paramType) where TType : class
        {
            string paramName = string.Empty;

            ConstructorInfo[] constructorInfos = typeof(TType).GetConstructors();

            foreach (ConstructorInfo ci in constructorInfos)
            {
                ParameterInfo[] parameterInfos = ci.GetParameters();
                foreach (ParameterInfo pi in parameterInfos)
                {
                    if (string.Equals(
                        pi.ParameterType.FullName,
                        paramType.FullName))
                    {
                        return pi.Name;
                    }
                    // GetInterface finds interfaces only, so a parameter declared as a base class
                    // of paramType is not matched here.
                    // The parameter may also be declared as a base interface of paramType (a model
                    // provider handed on as the derived provider its publisher registers).
                    if (pi.ParameterType.GetInterface(paramType.FullName) != null || paramType.GetInterface(pi.ParameterType.FullName) != null)
                    {
                        paramName = pi.Name;
                    }
                }
            }

            return paramName;
        }
        /// <summary>
        /// Gets the parameters for the presenter.
        /// </summary>
        /// <typeparam name="TPresenter">The type of the presenter.</typeparam>
        /// <typeparam name="TIView">The type of the IView.</typeparam>
        /// <param name="view">The view.</param>
        /// <returns>A Hash table with the parameters for the presenter.</returns>
        public static Hashtable GetParametersForPresenter<TPresenter, TIView>(TIView view)
            where TPresenter: class, IApplicationViewPresenter
            where TIView: class,IApplicationViewContent
        {
            // The layout provider is null, so its parameter is never looked up or added.
            return GetParametersForPresenter<TPresenter, IModelProvider, TIView, ILayoutParameterProvider>(
                view,
                null,
                null);
        }

        /// <summary>
        /// Gets the parameters for the presenter.
        /// </summary>
        /// <typeparam name="TPresenter">The type of the presenter.</typeparam>
        /// <typeparam name="TModelProvider">The type of the model provider.</typeparam>
        /// <typeparam name="TIView">The type of the IView.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider</param>
        /// <returns>A Hash table with the parameters for the presenter.</returns>
        public static Hashtable GetParametersForPresenter<TPresenter, TModelProvider, TIView>(TIView view, TModelProvider modelProvider)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return GetParametersForPresenter<TPresenter, TModelProvider, TIView, ILayoutParameterProvider>(
                view,
                modelProvider,
                null);
        }

        /// <summary>
        /// Gets the parameters for the presenter.
        /// </summary>
        /// <typeparam name="TPresenter">Type of the presenter.</typeparam>
        /// <typeparam name="TModelProvider">Type of the model provider.</typeparam>
        /// <typeparam name="TIView">Type of the IView.</typeparam>
        /// <typeparam name="TLayoutParamProvider">Type of the layout param provider.</typeparam>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider</param>
        /// <param name="layoutParam">The layout param provider.</param>
        /// <returns>A Hash table with the parameters for the presenter.</returns>
        public static Hashtable GetParametersForPresenter<TPresenter, TModelProvider, TIView, TLayoutParamProvider>(
            TIView view,
            TModelProvider modelProvider,
            TLayoutParamProvider layoutParam)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider: class, IModelProvider
            where TIView : class, IApplicationViewContent
            where TLayoutParamProvider: class, ILayoutParameterProvider
        {
            Hashtable ht = new Hashtable();
            string layoutParamName = string.Empty;           
            // The view is looked up by the TIView interface, not the concrete form type, so the
            // presenter constructor must take that interface or an interface it implements.
            string viewParamName = GetConstructorParamName<TPresenter>(typeof(TIView));
            string modelProviderParamName = GetConstructorParamName<TPresenter>(typeof(TModelProvider));

            // The layout name is only looked up for a non-null provider, so a null one is never
            // added.
            if(layoutParam != null)
            {
                layoutParamName = GetConstructorParamName<TPresenter>(typeof(TLayoutParamProvider));
            }
            if(!string.IsNullOrEmpty(viewParamName))
            {
                ht.Add(viewParamName, view);
            }
            if(!string.IsNullOrEmpty(modelProviderParamName))
            {
                // Unlike AddParameter, a matched model provider is added even when null.
                ht.Add(modelProviderParamName, modelProvider);
            }
            if(!string.IsNullOrEmpty(layoutParamName))
            {
                ht.Add(layoutParamName, layoutParam);
            }
            
            return ht;
        }
    }
}
