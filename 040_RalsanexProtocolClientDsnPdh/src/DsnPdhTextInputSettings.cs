/*
 * Supplies the caption, the presets and the edit mask for the DSN/PDH position keyboard. The mask
 * is derived from the mapping of whichever position util has been assigned, so MaskString stays
 * null until DsnPdhPositionUtil is set.
 */
using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class DsnPdhTextInputSettings : IDsnPdhTextInputSettings
    {
        private ITFDsnPdhPositionUtil m_sonetSdhHoPositionUtil;
        private string m_maskString;
        #region IDsnPdhTextInputSettings Members

        public string TextInputValueCaption
        {
            get { return LanguageResources.VkbTitleDsnPdh; }
            // Both this setter and the presets setter ignore their value. The caption always comes
            // from the language resources, and the presets are always null.
            set { }
        }

        public ITextInputPresets Presets
        {
            get { return null; }
            set { }
        }

        public string MaskString
        {
            get { return m_maskString; }
        }

        public ITFDsnPdhPositionUtil DsnPdhPositionUtil
        {
            get
            {
                return m_sonetSdhHoPositionUtil;
            }

            // The mask is computed at assignment time. A later change to the util's mapping
            // therefore shows up only when the util is assigned again.
            set
            {
                m_sonetSdhHoPositionUtil = value;
                m_maskString = SetMaskStringBasedOnDsnPdhMapping(m_sonetSdhHoPositionUtil.PositionContainer.Mapping.Value);
            }
        }

        /// <summary>
        /// Groups the mappings by how many dot-separated fields the edition presenter parses for
        /// them: one, two or three. None throws, and a mapping not listed here returns an empty
        /// string.
        /// </summary>
        private static string SetMaskStringBasedOnDsnPdhMapping(DsnPdhMapping dsnPdhMapping)
        {
            string MaskString = string.Empty;
            switch (dsnPdhMapping)
            {
                case DsnPdhMapping.None:
                    throw new ApplicationException("No mapping is not supported by the keyboard");                    
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E4E3: 
                case DsnPdhMapping.E3E2:
                    MaskString = "X1{D0[#](\\.)}";                    
                    break;
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                case DsnPdhMapping.E4E3E2:
                    MaskString = "X2{D0[#](\\.)}";                    
                    break;
                case DsnPdhMapping.E4E3E2E1:
                    MaskString = "X3{D0[#](\\.)}";                    
                    break;
                    
            }
            return MaskString;
        }

        #endregion
    }
}
