/*
 * Tracks which port the simplified test configuration marks as in test and reports whether that
 * port changed. The base adaptive-content class passes in the model provider, and the
 * configuration model is registered with OnDatacomPortSettingChanged. That handler keeps
 * CurrentPortID up to date.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;

    #region DatacomPortSettingAdaptiveContent
    public sealed class DatacomPortSettingAdaptiveContent
        : BaseObjectAdaptiveContent<IDatacomPortSettingAdaptiveContent, IDatacomPortSettingAdaptiveContentModelProvider>,
          IDatacomPortSettingAdaptiveContent
    {
        #region Constructors

        public DatacomPortSettingAdaptiveContent(IInvokable invokable)
            : base(invokable)
        {
        }
        #endregion // Constructors

        #region Model Registration
        protected override void OnRegisterBaseObjectForNotification(IDatacomPortSettingAdaptiveContentModelProvider modelProvider)
        {
            RegisterBaseObjectForNotification(
                modelProvider.SimplifiedTestConfigurationModel, OnDatacomPortSettingChanged);
        }
        #region Base Object Model Handlers

        private bool OnDatacomPortSettingChanged(IBaseObject baseObject)
        {
            // Check we are handling the correct base object 
            ISimplifiedTestConfiguration simplifiedTestConfig = baseObject as ISimplifiedTestConfiguration;
            Guard.ThrowIfParamNull(simplifiedTestConfig, "simplifiedTestConfig");
            // Reads the port the configuration currently marks as in test.
            EPortId newPortID = simplifiedTestConfig.PortId;
            // Returns true only when the port differs from the stored one. A repeated notification
            // with the same port returns false and changes nothing.
            if (CurrentPortID != newPortID)
            {
                CurrentPortID = newPortID;
                return true;
            }
            return false;
        }
        #endregion // Base Object Model Handlers

        #endregion // Model Registration

        #region Properties
        /// <summary>
        /// Port last read by the handler; it can be set only from within this class.
        /// </summary>
        public EPortId CurrentPortID
        {
            get; private set;
        }
        #endregion // Properties
    }
    #endregion // DatacomPortSettingAdaptiveContent
}
