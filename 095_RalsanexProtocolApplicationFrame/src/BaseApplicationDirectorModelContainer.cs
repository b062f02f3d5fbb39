/*
 * Inserts a lifecycle layer between the application core model container and the application
 * director model container. Each sealed override of an OnAppCoreModelContainer stage calls the
 * matching virtual OnBaseAppModelContainer hook and does nothing else. Subclasses therefore cannot
 * override the core stages directly, and the stages run in the order the core class calls them.
 * The default hooks are empty.
 */
using Castle.MicroKernel.Registration;
using DevExpress.XtraReports.Templates;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report.Models;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BaseApplicationDirectorModelContainer : ApplicationCoreDirectorModelContainer, IBaseApplicationDirectorModelContainer
    {
        /// <summary>
        /// Passes nothing to the base class; the other constructor forwards the organization ID and
        /// processor factory, and the derived container's three-argument constructor calls it with
        /// those same two values.
        /// </summary>
        public BaseApplicationDirectorModelContainer(){}
    
        public BaseApplicationDirectorModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory) 
            : base(organizationID, factory)
        {
        }
    
        /// <summary>
        /// Sealed so the forwarding cannot be bypassed; the Pre/Post, Initialize/Uninitialize and
        /// Activate/Deactivate stages map one to one onto the hooks below.
        /// </summary>
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPreInitialize()
        {
            OnBaseAppModelContainerPreInitialize();
        }
    
        [CoverageExcludeAttribute]
        sealed protected override void OnAppCoreModelContainerInitialize()
        {
            OnBaseAppModelContainerInitialize();
        }
    
        [CoverageExcludeAttribute]
        sealed protected override void OnAppCoreModelContainerUninitialize()
        {
            OnBaseAppModelContainerUninitialize();
        }
        
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPostUninitialize()
        {
            OnBaseAppModelContainerPostUninitialize();
        }
    
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPreActivate()
        {
            OnBaseAppModelContainerPreActivate();
        }
    
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerActivate()
        {
            OnBaseAppModelContainerActivate();
        }
    
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerDeactivate()
        {
            OnBaseAppModelContainerDeactivate();
        }
    
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCoreModelContainerPostDeactivate()
        {
            OnBaseAppModelContainerPostDeactivate();
        }
    
        /// <summary>
        /// Empty defaults; the derived ApplicationDirectorModelContainer overrides all eight and
        /// seals them in turn.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPreInitialize()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerInitialize()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerUninitialize()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPostUninitialize()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPreActivate()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerActivate()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerDeactivate()
        {
        }
    
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppModelContainerPostDeactivate()
        {
        }
    }
}
