/*
 * Supplies localized display strings for the expert mode RFC 2544 back-to-back configuration
 * pages. Each property or method passes a resource group ID and a key to the GetString method
 * inherited from StringLoader. Keys are read from either the expert mode group or the RFC group.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class ExpertModeRfc2544BackToBackStringLoader : StringLoader, IExpertModeRfc2544BackToBackStringLoader
    {
        public ExpertModeRfc2544BackToBackStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// The key is read from the expert mode group, not the RFC group.
        /// </summary>
        public string GlobalThreshold
        {
            get
            {
                return (GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"));
            }
        }

        public string VerdictThreshold
        {
            get
            {
                return (GetString(LanguageRfc.ID, "Rfc.Config.VerdictThreshold"));
            }
        }

        #region ### ExpertModeRfc2544ConfigurationPage ###
        public string BackToBackThreshold
        {
            get
            {
                return (GetString(LanguageExpertMode.ID, "Rfc.BackToBackThreshold"));
            }
        }

        public string BackToBackGlobalThreshold
        {
            get
            {
                return (GetString(LanguageRfc.ID, "Rfc.Abbreviated.BackToBackGlobalThreshold"));
            }
        }

        /// <summary>
        /// Builds the key from the caller's item, so an item X looks up Rfc.ERFC2544Layer.X in the
        /// RFC group.
        /// </summary>
        public string GetRFCLayerItem(string layerItem)
        {
            return (GetString(LanguageRfc.ID, String.Format("Rfc.ERFC2544Layer.{0}", layerItem)));
        }

        public string Layer
        {
            get
            {
                return (GetString(LanguageRfc.ID, "Rfc.Result.Layer"));
            }
        }

        /// <summary>
        /// Item X maps to Rfc.ERFC2544BackToBackUnit.X in the RFC group.
        /// </summary>
        public string GetRFCBackToBackUnitItem(string unitItem)
        {
            return (GetString(LanguageRfc.ID, String.Format("Rfc.ERFC2544BackToBackUnit.{0}", unitItem)));
        }
        #endregion

        #region ### ExpertModeRfc2544ResourceConfigurationPage ###
        /// <summary>
        /// Unlike GetRFCBackToBackUnitItem, this inserts RFC2544BackToBackUnit before the item, so
        /// X maps to Rfc.ERFC2544BackToBackUnit.RFC2544BackToBackUnitX.
        /// </summary>
        public string GetERFCBackToBackUnitItem(string unitItem)
        {
            return (GetString(LanguageRfc.ID, String.Format("Rfc.ERFC2544BackToBackUnit.RFC2544BackToBackUnit{0}", unitItem)));
        }
        #endregion
    }
}
