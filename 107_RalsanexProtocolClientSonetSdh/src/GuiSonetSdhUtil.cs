#region Using Directives

using Ralsanex.Protocol.Client.SonetSdh.Properties;

#endregion

#region File Information

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Sonet/SDH GUI utility functions.
    /// </summary>
    public static class GuiSonetSdhUtil
    {
        #region Constants
        /// <summary>
        /// The font name for the t50 device font
        /// </summary>
        public const string T50_FONT_NAME = "RalsanexT50";

        #endregion

        #region General
        
        /// <summary>
        /// Gets the RS MS Title based on the mode of the SonetSdh
        /// </summary>
        /// <param name="sonetSdhMode"> Mode of the SonetSdh </param>
        /// <returns> The RSMS title </returns>
        public static string GetRsMsTitle(SonetSdhMode sonetSdhMode)
        {
            // Any mode other than Sonet or Sdh gives an empty title rather than an exception.
            string titleForMS = string.Empty;

            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                // For example, this gives the Section resource, a slash, then the Line resource.
                titleForMS = string.Format("{0}/{1}", LanguageResources.Section, LanguageResources.Line);
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                titleForMS = string.Format("{0}/{1}", LanguageResources.RS, LanguageResources.MS);
            }

            return titleForMS;
        }

        #endregion
    }
}
