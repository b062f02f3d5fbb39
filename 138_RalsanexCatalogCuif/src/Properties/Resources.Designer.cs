namespace Ralsanex.Catalog.Cuif.Properties
{
    /// <summary>
    /// The resources of this part (Resources.resx beside this file), read through their resource manager; written for
    /// the keys the code reads.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Catalog.Cuif.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AboutBtnEula => ResourceManager.GetString("AboutBtnEula", resourceCulture);
        public static string AboutBtnOk => ResourceManager.GetString("AboutBtnOk", resourceCulture);
        public static string AboutBtnOsla => ResourceManager.GetString("AboutBtnOsla", resourceCulture);
        public static string AboutCopyright => ResourceManager.GetString("AboutCopyright", resourceCulture);
        public static string AboutEmail => ResourceManager.GetString("AboutEmail", resourceCulture);
        public static string AboutEulaTitle => ResourceManager.GetString("AboutEulaTitle", resourceCulture);
        public static string AboutFax => ResourceManager.GetString("AboutFax", resourceCulture);
        public static string AboutOslaTitle => ResourceManager.GetString("AboutOslaTitle", resourceCulture);
        public static string AboutPageCustomSolutionCaution => ResourceManager.GetString("AboutPageCustomSolutionCaution", resourceCulture);
        public static string AboutPageNonStandardCaution => ResourceManager.GetString("AboutPageNonStandardCaution", resourceCulture);
        public static string AboutPhone => ResourceManager.GetString("AboutPhone", resourceCulture);
        public static string AboutPhoneUsCanada => ResourceManager.GetString("AboutPhoneUsCanada", resourceCulture);
        public static string AboutPhoneWorld => ResourceManager.GetString("AboutPhoneWorld", resourceCulture);
        public static string AboutRights => ResourceManager.GetString("AboutRights", resourceCulture);
        public static string AboutTechSupport => ResourceManager.GetString("AboutTechSupport", resourceCulture);
        public static string AboutTitle => ResourceManager.GetString("AboutTitle", resourceCulture);
        public static string AboutTrialAvailable => ResourceManager.GetString("AboutTrialAvailable", resourceCulture);
        public static string AboutTrialDaysRemain => ResourceManager.GetString("AboutTrialDaysRemain", resourceCulture);
        public static string AboutTrialExpired => ResourceManager.GetString("AboutTrialExpired", resourceCulture);
        public static string AboutTrialLessOneDayRemain => ResourceManager.GetString("AboutTrialLessOneDayRemain", resourceCulture);
        public static string AboutTrialStartedApply => ResourceManager.GetString("AboutTrialStartedApply", resourceCulture);
        public static string AboutVersion => ResourceManager.GetString("AboutVersion", resourceCulture);
        public static string AboutVersionDetails => ResourceManager.GetString("AboutVersionDetails", resourceCulture);
        public static string AboutWebSite => ResourceManager.GetString("AboutWebSite", resourceCulture);
        public static string AppExecutionUnauthorized => ResourceManager.GetString("AppExecutionUnauthorized", resourceCulture);
        public static string ButtonAbort => ResourceManager.GetString("ButtonAbort", resourceCulture);
        public static string ButtonApply => ResourceManager.GetString("ButtonApply", resourceCulture);
        public static string ButtonCancel => ResourceManager.GetString("ButtonCancel", resourceCulture);
        public static string ButtonDonotSave => ResourceManager.GetString("ButtonDonotSave", resourceCulture);
        public static string ButtonIgnore => ResourceManager.GetString("ButtonIgnore", resourceCulture);
        public static string ButtonNo => ResourceManager.GetString("ButtonNo", resourceCulture);
        public static string ButtonOk => ResourceManager.GetString("ButtonOk", resourceCulture);
        public static string ButtonRetry => ResourceManager.GetString("ButtonRetry", resourceCulture);
        public static string ButtonSave => ResourceManager.GetString("ButtonSave", resourceCulture);
        public static string ButtonYes => ResourceManager.GetString("ButtonYes", resourceCulture);
        public static string DefaultProgressAction => ResourceManager.GetString("DefaultProgressAction", resourceCulture);
        public static string DefaultProgressDescription => ResourceManager.GetString("DefaultProgressDescription", resourceCulture);
        public static string DontShowAgain => ResourceManager.GetString("DontShowAgain", resourceCulture);
        public static string SymbolColon => ResourceManager.GetString("SymbolColon", resourceCulture);
        /// <summary>
        /// The trial windows' icon; its art is not in the tree: a blank placeholder.
        /// </summary>
        public static global::System.Drawing.Icon Trial => global::System.Drawing.Icon.FromHandle(new global::System.Drawing.Bitmap(32, 32).GetHicon());
        public static string TrialActivation => ResourceManager.GetString("TrialActivation", resourceCulture);
        public static string TrialActivationInviteBottom => ResourceManager.GetString("TrialActivationInviteBottom", resourceCulture);
        public static string TrialBtnActivateKeys => ResourceManager.GetString("TrialBtnActivateKeys", resourceCulture);
        public static string TrialBtnContinue => ResourceManager.GetString("TrialBtnContinue", resourceCulture);
        public static string TrialBtnExit => ResourceManager.GetString("TrialBtnExit", resourceCulture);
        public static string TrialBtnRefresh => ResourceManager.GetString("TrialBtnRefresh", resourceCulture);
        public static string TrialBtnStart => ResourceManager.GetString("TrialBtnStart", resourceCulture);
        public static string TrialCheckDontShowAgain => ResourceManager.GetString("TrialCheckDontShowAgain", resourceCulture);
        public static string TrialMsgFeaturesLocked => ResourceManager.GetString("TrialMsgFeaturesLocked", resourceCulture);
        public static string TrialOptionDisabledStatus => ResourceManager.GetString("TrialOptionDisabledStatus", resourceCulture);
        public static string TrialOptionName => ResourceManager.GetString("TrialOptionName", resourceCulture);
        public static string TrialOptionPurchasedStatus => ResourceManager.GetString("TrialOptionPurchasedStatus", resourceCulture);
        public static string TrialOptionRemainingStatus => ResourceManager.GetString("TrialOptionRemainingStatus", resourceCulture);
        public static string TrialPeriod => ResourceManager.GetString("TrialPeriod", resourceCulture);
        public static string TrialRemainingDaysEnd => ResourceManager.GetString("TrialRemainingDaysEnd", resourceCulture);
        public static string TrialRemainingDaysStart => ResourceManager.GetString("TrialRemainingDaysStart", resourceCulture);
        public static string TrialRemainingTitle => ResourceManager.GetString("TrialRemainingTitle", resourceCulture);
        public static string TrialStartNoteEndDate => ResourceManager.GetString("TrialStartNoteEndDate", resourceCulture);
        public static string TrialStartNoteStart => ResourceManager.GetString("TrialStartNoteStart", resourceCulture);
        public static string TrialStartNoteStartDate => ResourceManager.GetString("TrialStartNoteStartDate", resourceCulture);
        public static string TrialStartNoteTitle => ResourceManager.GetString("TrialStartNoteTitle", resourceCulture);
        public static string TrialStartNoteWarning => ResourceManager.GetString("TrialStartNoteWarning", resourceCulture);
        public static string VirtualKeyboardProgramFilesRelativePath => ResourceManager.GetString("VirtualKeyboardProgramFilesRelativePath", resourceCulture);
    }
}
