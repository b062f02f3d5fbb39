/*
 * Adaptive content that exposes whether any RFC 2544 sub test is enabled. It registers for change
 * notifications of the RFC 2544 configuration model. On each change it recomputes
 * SubTestsAvailable from the status of the throughput, latency, frame loss and back-to-back tests.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class RFC2544SubTestSettingAdaptiveContent
        : BaseObjectAdaptiveContent<IRFC2544SubTestSettingAdaptiveContent, IRFC2544SubTestSettingAdaptiveContentModelProvider>, 
          IRFC2544SubTestSettingAdaptiveContent
    {
        #region Constructors
        public RFC2544SubTestSettingAdaptiveContent(IInvokable invokable)
            : base(invokable)
        {
        }
        #endregion Constructors

        #region BaseObjectAdaptiveContent methods
        /// <summary>
        /// This area contains all overridden methods from the BaseObjectAdaptiveContent that you can optionally overwrite
        /// to change the behaviour of this adaptive content.
        /// </summary>
        /// <param name="modelProvider"></param>
        protected override void OnRegisterBaseObjectForNotification(IRFC2544SubTestSettingAdaptiveContentModelProvider modelProvider)
        {
            base.RegisterBaseObjectForNotification(modelProvider.RFC2544ConfigurationModel, OnRFC2544SubTestSettingChanged);
        }

        /// <summary>
        /// Returns true only when SubTestsAvailable actually changes, and false when a notification
        /// leaves it as it was. Example: with all four tests off while SubTestsAvailable is true,
        /// it sets the property to false and returns true.
        /// </summary>
        private bool OnRFC2544SubTestSettingChanged(IBaseObject baseObject)
        {
            var rfc2544Configuration = baseObject as IRFC2544Configuration;
            // Throws if the notified object is not an IRFC2544Configuration.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(rfc2544Configuration, "rfc2544Configuration");
            var newVisibility = false;
            // Check if at least one of the sub tests is available and change the visibility in that case.
            if (rfc2544Configuration.GetTestStatus(ERFC2544TestType.RFC2544TestTypeThroughput) ||
                rfc2544Configuration.GetTestStatus(ERFC2544TestType.RFC2544TestTypeLatency) ||
                rfc2544Configuration.GetTestStatus(ERFC2544TestType.RFC2544TestTypeFrameLoss) ||
                rfc2544Configuration.GetTestStatus(ERFC2544TestType.RFC2544TestTypeBackToBack))
            {
                newVisibility = true;
            }

            if (SubTestsAvailable != newVisibility)
            {
                SubTestsAvailable = newVisibility;
                return true;
            }

            return false;
        }
        #endregion BaseObjectAdaptiveContent methods

        #region IRFC2544SubTestSettingAdaptiveContent Members
        /// <summary>
        /// False until a notification finds an enabled sub test; the setter is private, so only the
        /// change handler updates it.
        /// </summary>
        public bool SubTestsAvailable { get; private set; }
        #endregion
    }
}
