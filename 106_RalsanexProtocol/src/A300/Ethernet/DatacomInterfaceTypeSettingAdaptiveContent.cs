/*
 * Tracks the interface type configured for port 1 in the simplified test configuration and reports
 * whether it changed. The base adaptive-content class passes in the model provider, and the
 * configuration model is registered with a handler. That handler stores the new type in
 * CurrentInterfaceType and returns true only when the type differs from the stored one.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Client.Framework;
    #region DatacomInterfaceTypeSettingAdaptiveContent
    public sealed class DatacomInterfaceTypeSettingAdaptiveContent
        : BaseObjectAdaptiveContent<IDatacomInterfaceTypeSettingAdaptiveContent, IDatacomInterfaceTypeSettingAdaptiveContentModelProvider>,
            IDatacomInterfaceTypeSettingAdaptiveContent
    {
        #region Constructors

        public DatacomInterfaceTypeSettingAdaptiveContent(IInvokable invokable)
            : base(invokable)
        {
        }
        #endregion // Constructors

        #region Model Registration
        protected override void OnRegisterBaseObjectForNotification(IDatacomInterfaceTypeSettingAdaptiveContentModelProvider modelProvider)
        {
            RegisterBaseObjectForNotification(
                modelProvider.SimplifiedTestConfigurationModel, OnDatacomInterfaceTypeSettingChanged);
        }

        #region Base Object Model Handlers

        private bool OnDatacomInterfaceTypeSettingChanged(IBaseObject baseObject)
        {
            ISimplifiedTestConfiguration simplifiedTestConfig = baseObject as ISimplifiedTestConfiguration;
            Guard.ThrowIfParamNull(simplifiedTestConfig, "simplifiedTestConfig");
            // Always reads port 1, whatever port the configuration marks as in test.
            EInterfaceType newInterfaceType = simplifiedTestConfig.GetInterfaceType(EPortId.PortId1);
            // A repeated value returns false and leaves the property untouched, so a notification
            // carrying the same interface type reports no change.
            if (CurrentInterfaceType != newInterfaceType)
            {
                CurrentInterfaceType = newInterfaceType;
                return true;
            }
            return false;
        }

        #endregion // Base Object Model Handlers

        #endregion // Model Registration

        #region Properties

        /// <summary>
        /// Last interface type read by the handler; it can be set only from within this class.
        /// </summary>
        public EInterfaceType CurrentInterfaceType
        {
            get; private set;
        }

        #endregion // Properties
    }
    #endregion // DatacomInterfaceTypeSettingAdaptiveContent
}
