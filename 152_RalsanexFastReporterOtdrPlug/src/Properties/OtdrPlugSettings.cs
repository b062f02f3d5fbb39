// The OTDR plug-in's settings (the Settings designer class its files name, not in the tree): the views, columns,
// marker locks and loss methods shown, tool bar places, and the paths last used; kept in the user's settings file.
namespace Ralsanex.FastReporter.OtdrPlug.Properties
{
    internal sealed partial class OtdrPlugSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static OtdrPlugSettings defaultInstance = ((OtdrPlugSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new OtdrPlugSettings())));

        public static OtdrPlugSettings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ABlsaAtt
        {
            get { return ((bool)(this["ABlsaAtt"])); }
            set { this["ABlsaAtt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ABlsaloss
        {
            get { return ((bool)(this["ABlsaloss"])); }
            set { this["ABlsaloss"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ABOrl
        {
            get { return ((bool)(this["ABOrl"])); }
            set { this["ABOrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AttenuationColumn
        {
            get { return ((bool)(this["AttenuationColumn"])); }
            set { this["AttenuationColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BiDirectionalDetails
        {
            get { return ((bool)(this["BiDirectionalDetails"])); }
            set { this["BiDirectionalDetails"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BToAPositionFromB
        {
            get { return ((bool)(this["BToAPositionFromB"])); }
            set { this["BToAPositionFromB"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayCablePartSection
        {
            get { return ((bool)(this["DisplayCablePartSection"])); }
            set { this["DisplayCablePartSection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayEventTypeAsText
        {
            get { return ((bool)(this["DisplayEventTypeAsText"])); }
            set { this["DisplayEventTypeAsText"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayVirtualBDR
        {
            get { return ((bool)(this["DisplayVirtualBDR"])); }
            set { this["DisplayVirtualBDR"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Event
        {
            get { return ((bool)(this["Event"])); }
            set { this["Event"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EventLossColumn
        {
            get { return ((bool)(this["EventLossColumn"])); }
            set { this["EventLossColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EventPositionColumn
        {
            get { return ((bool)(this["EventPositionColumn"])); }
            set { this["EventPositionColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportToSORSaveInPath
        {
            get { return ((string)(this["ExportToSORSaveInPath"])); }
            set { this["ExportToSORSaveInPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FiberStatistics
        {
            get { return ((bool)(this["FiberStatistics"])); }
            set { this["FiberStatistics"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FiberView
        {
            get { return ((bool)(this["FiberView"])); }
            set { this["FiberView"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Fourpt
        {
            get { return ((bool)(this["Fourpt"])); }
            set { this["Fourpt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GraphView
        {
            get { return ((bool)(this["GraphView"])); }
            set { this["GraphView"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GridState
        {
            get { return ((bool)(this["GridState"])); }
            set { this["GridState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InvertBtoAdBAxis
        {
            get { return ((bool)(this["InvertBtoAdBAxis"])); }
            set { this["InvertBtoAdBAxis"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isLeft
        {
            get { return ((bool)(this["isLeft"])); }
            set { this["isLeft"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KeepOriginalBdr
        {
            get { return ((bool)(this["KeepOriginalBdr"])); }
            set { this["KeepOriginalBdr"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LoadAutomaticallyinApplication
        {
            get { return ((bool)(this["LoadAutomaticallyinApplication"])); }
            set { this["LoadAutomaticallyinApplication"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LockaA
        {
            get { return ((bool)(this["LockaA"])); }
            set { this["LockaA"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LockAll
        {
            get { return ((bool)(this["LockAll"])); }
            set { this["LockAll"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LockBb
        {
            get { return ((bool)(this["LockBb"])); }
            set { this["LockBb"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Macrobends
        {
            get { return ((bool)(this["Macrobends"])); }
            set { this["Macrobends"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Markers
        {
            get { return ((bool)(this["Markers"])); }
            set { this["Markers"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MarkersToolBarLocation
        {
            get { return ((global::System.Drawing.Point)(this["MarkersToolBarLocation"])); }
            set { this["MarkersToolBarLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top")]
        public global::System.Windows.Forms.DockStyle MarkersToolBarPanelDock
        {
            get { return ((global::System.Windows.Forms.DockStyle)(this["MarkersToolBarPanelDock"])); }
            set { this["MarkersToolBarPanelDock"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MarkersToolBarVisible
        {
            get { return ((bool)(this["MarkersToolBarVisible"])); }
            set { this["MarkersToolBarVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MergeDetails
        {
            get { return ((bool)(this["MergeDetails"])); }
            set { this["MergeDetails"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point OtdrToolBarLocation
        {
            get { return ((global::System.Drawing.Point)(this["OtdrToolBarLocation"])); }
            set { this["OtdrToolBarLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top")]
        public global::System.Windows.Forms.DockStyle OtdrToolBarPanelDock
        {
            get { return ((global::System.Windows.Forms.DockStyle)(this["OtdrToolBarPanelDock"])); }
            set { this["OtdrToolBarPanelDock"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OtdrToolBarVisible
        {
            get { return ((bool)(this["OtdrToolBarVisible"])); }
            set { this["OtdrToolBarVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OutsideSpan
        {
            get { return ((bool)(this["OutsideSpan"])); }
            set { this["OutsideSpan"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool QuickEventChange
        {
            get { return ((bool)(this["QuickEventChange"])); }
            set { this["QuickEventChange"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReflectanceColumn
        {
            get { return ((bool)(this["ReflectanceColumn"])); }
            set { this["ReflectanceColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Section
        {
            get { return ((bool)(this["Section"])); }
            set { this["Section"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SectionLenghColumn
        {
            get { return ((bool)(this["SectionLenghColumn"])); }
            set { this["SectionLenghColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SectionLossColumn
        {
            get { return ((bool)(this["SectionLossColumn"])); }
            set { this["SectionLossColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDirectionColumn
        {
            get { return ((bool)(this["ShowDirectionColumn"])); }
            set { this["ShowDirectionColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFiberIDColumn
        {
            get { return ((bool)(this["ShowFiberIDColumn"])); }
            set { this["ShowFiberIDColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPassFailStatusColumn
        {
            get { return ((bool)(this["ShowPassFailStatusColumn"])); }
            set { this["ShowPassFailStatusColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSpanImages
        {
            get { return ((bool)(this["ShowSpanImages"])); }
            set { this["ShowSpanImages"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowWavelengthColumn
        {
            get { return ((bool)(this["ShowWavelengthColumn"])); }
            set { this["ShowWavelengthColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Statistics
        {
            get { return ((bool)(this["Statistics"])); }
            set { this["Statistics"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ThreePtMaxRefl
        {
            get { return ((bool)(this["ThreePtMaxRefl"])); }
            set { this["ThreePtMaxRefl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ThreePtRefl
        {
            get { return ((bool)(this["ThreePtRefl"])); }
            set { this["ThreePtRefl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TwoptSectAtt
        {
            get { return ((bool)(this["TwoptSectAtt"])); }
            set { this["TwoptSectAtt"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ValidatorFilePath
        {
            get { return ((string)(this["ValidatorFilePath"])); }
            set { this["ValidatorFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ValuesRelativeToReferences
        {
            get { return ((bool)(this["ValuesRelativeToReferences"])); }
            set { this["ValuesRelativeToReferences"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewFailEvents
        {
            get { return ((bool)(this["ViewFailEvents"])); }
            set { this["ViewFailEvents"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewSectionLength
        {
            get { return ((bool)(this["ViewSectionLength"])); }
            set { this["ViewSectionLength"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point YSpacingToolBarLocation
        {
            get { return ((global::System.Drawing.Point)(this["YSpacingToolBarLocation"])); }
            set { this["YSpacingToolBarLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top")]
        public global::System.Windows.Forms.DockStyle YSpacingToolBarPanelDock
        {
            get { return ((global::System.Windows.Forms.DockStyle)(this["YSpacingToolBarPanelDock"])); }
            set { this["YSpacingToolBarPanelDock"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YSpacingToolBarVisible
        {
            get { return ((bool)(this["YSpacingToolBarVisible"])); }
            set { this["YSpacingToolBarVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ZoomOption
        {
            get { return ((string)(this["ZoomOption"])); }
            set { this["ZoomOption"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MarkersToolBarLocationDefault
        {
            get { return ((global::System.Drawing.Point)(this["MarkersToolBarLocationDefault"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point OtdrToolBarLocationDefault
        {
            get { return ((global::System.Drawing.Point)(this["OtdrToolBarLocationDefault"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point YSpacingToolBarLocationDefault
        {
            get { return ((global::System.Drawing.Point)(this["YSpacingToolBarLocationDefault"])); }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection DefaultWavelengths
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["DefaultWavelengths"])); }
            set { this["DefaultWavelengths"] = value; }
        }
    }
}
