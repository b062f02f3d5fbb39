using System;
using System.Linq;

using Ralsanex.Protocol.Client.Pattern.Properties;

using Ralsanex.Protocol.Client.Framework;

using Ralsanex.Protocol.Application.Framework.Services;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    #region class ValidListReferenceRtdMode
    /// <summary>
    /// Valid list reference for round trip delay mode values.
    /// </summary>
    internal class ValidListReferenceRtdMode : ValidListReference<RtdMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceRtdMode"/> class.
        /// </summary>
        public ValidListReferenceRtdMode()
            : base ()
        {
            // The display text for each mode comes from the localized resources, so the list
            // follows the UI language.
            Add (RtdMode.Single, LanguageResources.Single);
            Add (RtdMode.Continuous, LanguageResources.Continuous);
        }
    }
    #endregion


    #region class ValidListReferenceRtdState
    /// <summary>
    /// Valid list reference for round trip delay state values.
    /// </summary>
    internal class ValidListReferenceRtdState : ValidListReference<RtdState>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceRtdState"/> class.
        /// </summary>
        public ValidListReferenceRtdState()
            : base ()
        {
            // Entries are added in this order, which is the order in which the states are listed;
            // it does not follow the enum declaration.
            Add (RtdState.CalibFailed, LanguageResources.CalibrationFailed);
            Add (RtdState.Ready, LanguageResources.Ready);
            Add (RtdState.NotReady, LanguageResources.NotReady);
            Add (RtdState.Running, LanguageResources.Running);
            Add (RtdState.Cancelled, LanguageResources.Cancelled);
        }
    }
    #endregion


    #region class ValidListReferenceRtdUnit
    /// <summary>
    /// Valid list reference for delay unit values.
    /// </summary>
    internal class ValidListReferenceRtdUnit : ValidListReference<RtdUnit>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceRtdUnit"/> class.
        /// </summary>
        public ValidListReferenceRtdUnit()
            : base ()
        {
            // These entries should match the units that the translator's DelayUnit setter handles,
            // otherwise the selected unit leaves the conversion factor unchanged.
            Add (RtdUnit.ms, LanguageResources.UnitMs);
            Add (RtdUnit.us, LanguageResources.UnitUs);
        }
    }
    #endregion
}
