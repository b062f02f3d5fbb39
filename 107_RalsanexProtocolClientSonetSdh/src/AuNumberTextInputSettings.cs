using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Text input settings for AU Number inputs
    /// </summary>
    internal class AuNumberTextInputSettings : IAuNumberTextInputSettings
    {
        #region Class Fields

        /// <summary>
        /// Au format type
        /// </summary>
        private AuNaming m_auNaming;

        /// <summary>
        /// SONET SDH Ho Position Utility
        /// </summary>
        private ITFSonetSdhHoPositionUtil m_sonetSdhHoPositionUtil;

        /// <summary>
        /// Mask field initialization string
        /// </summary>
        private string m_maskString;

        #endregion Class Fields

        #region Properties

        /// <summary>
        /// Gets or sets text input caption's value
        /// </summary>
        public string TextInputValueCaption { get { return LanguageResources.VkbTitleAuNumber; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets or sets the presets groups
        /// </summary>
        public ITextInputPresets Presets { get { return null; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets the mask string
        /// </summary>
        public string MaskString { get { return m_maskString; } }

        /// <summary>
        /// Gets the associated info for technology Hp-Position control
        /// </summary>
        public AuNaming AuNaming { get { return m_auNaming; } }

        /// <summary>
        /// Gets or sets the SONET/SDH HO position utility
        /// </summary>
        public ITFSonetSdhHoPositionUtil SonetSdhHoPositionUtil
        {
            get { return m_sonetSdhHoPositionUtil; }
            // Setting the utility recomputes the naming first and then the mask, because the mask
            // is derived from the naming. A null value therefore throws while computing the
            // naming.
            set { m_sonetSdhHoPositionUtil = value; m_auNaming = SetAuNamingBasedOnUtilStates(); m_maskString = SetMaskStringBasedOnAuNaming(AuNaming); }
        }

        /// <summary>
        /// Stablish the AuNaming based on dataset states
        /// </summary>
        /// <returns>AuNaming that corresponds to data states</returns>
        private AuNaming SetAuNamingBasedOnUtilStates()
        {
            // The states are checked in the order A, B, C, D, E, and the first Unavailable value
            // stops the chain. For example, A, B and C indicated with D not indicated gives CBA
            // even if E is indicated.
            AuNaming auNaming = AuNaming.EDCBA;
            ITFSonetSdhHoPositionUtil sonetSdhHoPositionUtil = m_sonetSdhHoPositionUtil;

            if ((sonetSdhHoPositionUtil.PositionContainer.AValue.State != DataState.Unavailable))
            {
                if (sonetSdhHoPositionUtil.PositionContainer.BValue.State != DataState.Unavailable)
                {
                    if (sonetSdhHoPositionUtil.PositionContainer.CValue.State != DataState.Unavailable)
                    {
                        if (sonetSdhHoPositionUtil.PositionContainer.DValue.State != DataState.Unavailable)
                        {
                            if (sonetSdhHoPositionUtil.PositionContainer.EValue.State != DataState.Unavailable)
                            {
                                auNaming = AuNaming.EDCBA;
                            }
                            else
                            {
                                auNaming = AuNaming.DCBA;
                            }
                        }
                        else
                        {
                            auNaming = AuNaming.CBA;
                        }
                    }
                    else
                    {
                        auNaming = AuNaming.BA;
                    }
                }
                else
                {
                    auNaming = AuNaming.A;
                }
            }
            else
            {
                // If A is not indicated there are no editable fields, so the keyboard cannot be
                // used.
                Guard.Throw(new ApplicationException("At least one HO value should be editable to use this keyboard"));
            }

            return auNaming;
        }

        /// <summary>
        /// Setup mask string based on Au naming
        /// </summary>
        /// <param name="auNaming">Au naming type</param>
        /// <returns>mask string that corresponds to given Au naming type</returns>
        private static string SetMaskStringBasedOnAuNaming(AuNaming auNaming)
        {
            string maskString;

            switch (auNaming)
            {
                case AuNaming.EDCBA:
                    // The number after X matches the field count of the naming: EDCBA has 5
                    // single-digit fields and A has 1.
                    maskString = "X5{D0[#](\\.)}";
                    break;

                case AuNaming.DCBA:
                    maskString = "X4{D0[#](\\.)}";
                    break;

                case AuNaming.CBA:
                    maskString = "X3{D0[#](\\.)}";
                    break;

                case AuNaming.BA:
                    maskString = "X2{D0[#](\\.)}";
                    break;

                case AuNaming.A:
                    maskString = "X1{D0[#](\\.)}";
                    break;

                default:
                    throw new ArgumentOutOfRangeException("auNaming");
            }

            return maskString;
        }

        #endregion Properties
    }
}
