using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Text input settings for TU Number inputs
    /// </summary>
    internal class TuNumberTextInputSettings : ITuNumberTextInputSettings
    {
        #region Class Fields

        /// <summary>
        /// Tu format type
        /// </summary>
        private TuNaming m_tuNaming;

        /// <summary>
        /// SONET SDH Lo Position Utility
        /// </summary>
        private ITFSonetSdhLoPositionUtil m_sonetSdhLoPositionUtil;

        /// <summary>
        /// Mask field initialization string
        /// </summary>
        private string m_maskString;

        #endregion Class Fields

        #region Properties

        /// <summary>
        /// Gets or sets text input caption's value
        /// </summary>
        public string TextInputValueCaption { get { return LanguageResources.VkbTitleTuNumber; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets or sets the presets groups
        /// </summary>
        public ITextInputPresets Presets { get { return null; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets the mask string
        /// </summary>
        public string MaskString { get { return m_maskString; } }

        /// <summary>
        /// Gets the associated info for technology Tu-Position control
        /// </summary>
        public TuNaming TuNaming { get { return m_tuNaming; } }

        /// <summary>
        /// Gets or sets the SONET/SDH LO position utility
        /// </summary>
        public ITFSonetSdhLoPositionUtil SonetSdhLoPositionUtil
        {
            get { return m_sonetSdhLoPositionUtil; }
            // The mask is derived from the naming just computed, so these assignments must stay in
            // this order.
            set { m_sonetSdhLoPositionUtil = value; m_tuNaming = SetTuNamingBasedOnUtilStates(); m_maskString = SetMaskStringBasedOnAuNaming(TuNaming); }
        }

        /// <summary>
        /// Stablish the TuNaming based on dataset states
        /// </summary>
        /// <returns>TuNaming that corresponds to data states</returns>
        private TuNaming SetTuNamingBasedOnUtilStates()
        {
            // KLM is also the result when L or M is not indicated, so such a utility still gets a
            // three-field mask.
            TuNaming tuNaming = TuNaming.KLM;
            ITFSonetSdhLoPositionUtil sonetSdhLoPositionUtil = m_sonetSdhLoPositionUtil;

            // L and M must both be indicated; K then chooses between three and two fields.
            if ((sonetSdhLoPositionUtil.PositionContainer.MValue.State != DataState.Unavailable)
                && (sonetSdhLoPositionUtil.PositionContainer.LValue.State != DataState.Unavailable))
            {
                if (sonetSdhLoPositionUtil.PositionContainer.KValue.State != DataState.Unavailable)
                {
                    tuNaming = TuNaming.KLM;
                }
                else
                {
                    tuNaming = TuNaming.LM;
                }
            }

            return tuNaming;
        }

        /// <summary>
        /// Setup mask string based on Tu naming
        /// </summary>
        /// <param name="tuNaming">Tu naming type</param>
        /// <returns>mask string that corresponds to given Tu naming type</returns>
        private static string SetMaskStringBasedOnAuNaming(TuNaming tuNaming)
        {
            string maskString;

            switch (tuNaming)
            {
                case TuNaming.KLM:
                    maskString = "X3{D0[#](\\.)}";
                    break;

                case TuNaming.LM:
                    maskString = "X2{D0[#](\\.)}";
                    break;

                default:
                    throw new ArgumentOutOfRangeException("tuNaming");
            }

            return maskString;
        }
        #endregion Properties
    }
}
