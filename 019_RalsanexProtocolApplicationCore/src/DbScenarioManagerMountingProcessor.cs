/*
 * Connects a selection-model listener to a scenario manager's models and mounts the default
 * scenario when the current selection is applied to a ScenarioManager unit. Connecting stores the
 * provider and the default mounting processor, registers this object as a listener and then calls
 * OnConnectModels. Disconnecting unregisters first and then clears the references. Derived classes
 * can veto selection changes through the OnVerify hooks, which allow everything by default.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core 
{
    public class DbScenarioManagerMountingProcessor<T> : DbModelObjectProcessor<T>, IDbScenarioManagerMountingProcessor<T>
        where T : IDbScenarioManagerMountingDependenciesProvider 
    {
        private IMountable m_defaultScenarioMountingProcessor;
        private ISelectionModelListenerRegistration m_selectionModelListenerRegistration;

        /// <summary>
        /// Set on connect and kept after disconnect, unlike the two private fields.
        /// </summary>
        protected T ModelProvider { get; private set; }

        public DbScenarioManagerMountingProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {
        }

        /// <summary>
        /// The registration is checked for null before anything is stored, so a failed check leaves
        /// the processor unconnected.
        /// </summary>
        protected sealed override void OnApplicationConnectModels(T modelProvider) 
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider.ScenarioManagerSelectionModelListenerRegistration, "ScenarioManagerSelectionModelListenerRegistration");
            
            ModelProvider = modelProvider;
            m_defaultScenarioMountingProcessor = modelProvider.DefaultDbScenarioMountingProcessor;
            m_selectionModelListenerRegistration = modelProvider.ScenarioManagerSelectionModelListenerRegistration;
            // Registration happens only after the mounting processor is stored, so a selection
            // callback arriving now already finds it.
            m_selectionModelListenerRegistration.RegisterSelectionModelListener(this);

            OnConnectModels(modelProvider);
        }

        protected sealed override void OnApplicationDisconnectModels() 
        {
            // Unregistering before the references are cleared stops callbacks from reaching a
            // processor whose fields are null.
            m_selectionModelListenerRegistration.UnregisterSelectionModelListener(this);
            m_selectionModelListenerRegistration = null;

            m_defaultScenarioMountingProcessor = null;

            OnDisconnectModels();
        }

        /// <summary>
        /// Only apply-current-selection and the three verify calls are forwarded to virtual hooks;
        /// the other selection notifications are ignored.
        /// </summary>
        void ISelectionModelListener.OnSelected(OrganizationID senderId, UnitType targetType) 
        {
        }

        void ISelectionModelListener.OnSynchronized(OrganizationID senderId, UnitType targetType) 
        {
        }

        void ISelectionModelListener.OnDeselected(OrganizationID senderId, UnitType targetType) 
        {
        }

        void ISelectionModelListener.OnPreApplyCurrentSelection(OrganizationID senderId, UnitType targetType) 
        {
        }

        void ISelectionModelListener.OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType) 
        {
            OnApplyCurrentSelection(senderId, targetType);
        }

        bool ISelectionModelListener.VerifyIfCanSelect(OrganizationID senderId, UnitType targetType) 
        {
            return OnVerifyIfCanSelect(senderId, targetType);
        }

        bool ISelectionModelListener.VerifyIfCanDeselect(OrganizationID senderId, UnitType targetType) 
        {
            return OnVerifyIfCanDeselect(senderId, targetType);
        }

        bool ISelectionModelListener.VerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType) 
        {
            return OnVerifyIfCanApplyCurrentSelection(senderId, targetType);
        }

        protected virtual bool OnVerifyIfCanSelect(OrganizationID senderId, UnitType targetType) 
        {
            return true;
        }

        protected virtual bool OnVerifyIfCanDeselect(OrganizationID senderId, UnitType targetType) 
        {
            return true;
        }

        protected virtual bool OnVerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType) 
        {
            return true;
        }

        protected virtual void OnConnectModels(T modelProvider) 
        {
        }

        protected virtual void OnDisconnectModels() 
        {
        }

        /// <summary>
        /// Other unit types are ignored here; an override that replaces this method drops the
        /// default mount unless it calls the base.
        /// </summary>
        protected virtual void OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType) 
        {
            if (targetType == UnitType.ScenarioManager) 
            {
                m_defaultScenarioMountingProcessor.Mount();
            }
        }
    }
}
