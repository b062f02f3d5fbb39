/*
 * Application extension that always loads. On load, it registers the scenario manager descriptor,
 * scenario descriptor and scenario support provider types found in the concrete extension's
 * assembly, then lets derived classes add their own setup. Unloading runs the derived hook and
 * then raises UnloadComplete synchronously.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;

    using Castle.MicroKernel.Registration;

    using System;
    using System.Collections.Generic;

    public abstract class ScenarioExtension : IApplicationExtension
    {
        #region IApplicationExtension Members

        ApplicationExtensionID IApplicationExtension.ID
        {
            get
            {
                // The ID is built anew by CreateApplicationExtensionID on each read rather than
                // cached.
                return CreateApplicationExtensionID();
            }
        }

        IList<ApplicationExtensionID> IApplicationExtension.Dependencies
        {
            get
            {
                // A new empty list on each read means this extension declares no dependencies.
                return new List<ApplicationExtensionID>();
            }
        }

        bool IApplicationExtension.CanLoad(IWorkContext workContext)
        {
            // This extension is meant to be always loaded to provide core scenario supports by default
            return true;
        }

        /// <summary>
        /// Classes are scanned from the assembly holding the runtime type returned by GetType(),
        /// non-public ones included. Scenario manager descriptors and support providers are
        /// registered under their base type, and scenario descriptors under their interfaces.
        /// </summary>
        void IApplicationExtension.Load(IWorkContext workContext)
        {
            // Support all scenario managers found using reflection
            workContext.Container().Register
                (
                    Classes
                        .FromAssemblyContaining(GetType())
                            .IncludeNonPublicTypes()
                            .BasedOn<IScenarioManagerSupportProviderDescriptor>().WithService.Base()
                                .OrBasedOn(typeof(IScenarioSupportProviderDescriptor)).WithService.FromInterface()
                                .OrBasedOn(typeof(IScenarioSupportProvider)).WithService.Base()
                );

            // OnLoad runs after the registration, so derived code can resolve the registered
            // descriptors.
            OnLoad(workContext);
        }

        void IApplicationExtension.BeginUnload(IWorkContext workContext)
        {
            OnBeginUnload(workContext);

            // The null check covers the case of no subscribers. Handlers run synchronously with
            // null event args before BeginUnload returns.
            if (m_unloadComplete != null)
            {
                m_unloadComplete(this, null);
            }
        }

        event EventHandler IApplicationExtension.UnloadComplete
        {
            add
            {
                m_unloadComplete += value;
            }
            remove
            {
                m_unloadComplete -= value;
            }
        }

        #endregion IApplicationExtension Members

        #region Abstract methods

        /// <summary>
        /// The base body passes a NotImplementedException to Guard.Throw so that derived extensions
        /// supply the ID, and the null return only satisfies the compiler.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual ApplicationExtensionID CreateApplicationExtensionID()
        {
            // This method is considered abstract to avoid the driving applications too many inheritance levels
            Guard.Throw(new NotImplementedException("This method must be overriden by specialized classes!"));
            return null;
        }

        /// <summary>
        /// Intervene in loading the extension.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnLoad(IWorkContext workContext)
        {
        }

        /// <summary>
        /// Intervene in before unloading the extension.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBeginUnload(IWorkContext workContext)
        {
        }

        #endregion Abstract methods

        #region Fields

        /// <summary>
        /// Backing delegate for the explicitly implemented UnloadComplete event.
        /// </summary>
        EventHandler m_unloadComplete;

        #endregion Fields
    }
}
