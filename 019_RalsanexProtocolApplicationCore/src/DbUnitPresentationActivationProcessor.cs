#region

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the DbUnitPresentationActivationProcessor class.
    /// </summary>
    public sealed class DbUnitPresentationActivationProcessor
        : DbModelObjectProcessor<IUnitPresentationGroupActivatorModelProvider>,
          IDbUnitPresentationGroupActivatorProcessor
    {
        /// <summary>
        ///   The unit presentation group activator.
        /// </summary>
        private IUnitPresentationGroupActivator m_unitPresentationGroupActivator;

        /// <summary>
        ///   Initializes a new instance of the DbUnitPresentationActivationProcessor class.
        ///   Initialize this instance.
        /// </summary>
        /// <param name="modelDistributionManager"> 
        ///   The model Distribution Manager.
        /// </param>
        public DbUnitPresentationActivationProcessor(
            IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {
        }

        /// <summary>
        ///   Called when application connected models.
        /// </summary>
        /// <param name="modelProvider"> The model provider. </param>
        protected override void OnApplicationConnectModels(
            IUnitPresentationGroupActivatorModelProvider modelProvider)
        {
            // The activator exists only between connect and disconnect. Calls made outside that
            // window fail the guards below.
            m_unitPresentationGroupActivator = modelProvider.UnitPresentationGroupActivator;
        }

        /// <summary>
        ///   Called when application disconnected models.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_unitPresentationGroupActivator = null;
        }

        /// <summary>
        ///   Activate a presentation group.
        /// </summary>
        /// <param name="groupToActivate">
        ///   The type of presentation unit group we want to activate.
        /// </param> 
        public void Activate(UnitPresentationGroupID groupToActivate)
        {
            // The guard throws when the models are not connected, so Activate never dereferences a
            // null activator.
            Guard.ThrowIfParamNull(m_unitPresentationGroupActivator, "m_unitPresentationGroupActivator");
            m_unitPresentationGroupActivator.Activate(groupToActivate);
        }

        /// <summary>
        ///   Deactivate a presentation group.
        /// </summary>
        /// <param name="groupToDeactivate">
        ///   The type of presentation unit group we want to deactivate.
        /// </param> 
        public void Deactivate(UnitPresentationGroupID groupToDeactivate)
        {
            // Same rule as Activate: deactivation needs connected models.
            Guard.ThrowIfParamNull(m_unitPresentationGroupActivator, "m_unitPresentationGroupActivator");
            m_unitPresentationGroupActivator.Deactivate(groupToDeactivate);
        }
    }
}
