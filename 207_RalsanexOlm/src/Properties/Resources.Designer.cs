namespace Ralsanex.Olm.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Olm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent loss is different than expected.
        /// </summary>
        public static string ApparentLossDifferentLinkReportDescription {
            get {
                return ResourceManager.GetString("ApparentLossDifferentLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent loss is different than expected.
        /// </summary>
        public static string ApparentLossDifferentLinkReportTitle {
            get {
                return ResourceManager.GetString("ApparentLossDifferentLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent loss or reflectance is different than expected.
        /// </summary>
        public static string ApparentLossReflectanceDifferentLinkReportDescription {
            get {
                return ResourceManager.GetString("ApparentLossReflectanceDifferentLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent loss or reflectance is different than expected.
        /// </summary>
        public static string ApparentLossReflectanceDifferentLinkReportTitle {
            get {
                return ResourceManager.GetString("ApparentLossReflectanceDifferentLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent reflectance is different than expected.
        /// </summary>
        public static string ApparentReflectanceDifferentLinkReportDescription {
            get {
                return ResourceManager.GetString("ApparentReflectanceDifferentLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apparent reflectance is different than expected.
        /// </summary>
        public static string ApparentReflectanceDifferentLinkReportTitle {
            get {
                return ResourceManager.GetString("ApparentReflectanceDifferentLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Start was previously identified and the Link Start software detected that measurements are not possible. Please refer to the OTDR Conditioning Guide for troubleshooting and fix the condition before re-testing.
        /// </summary>
        public static string CannotPerformFaultLocateLinkReportDescription {
            get {
                return ResourceManager.GetString("CannotPerformFaultLocateLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot perform fault location. Measurement not possible.
        /// </summary>
        public static string CannotPerformFaultLocateLinkReportTitle {
            get {
                return ResourceManager.GetString("CannotPerformFaultLocateLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss is over the pass limit, or reflectance is over the fail limit.
        /// </summary>
        public static string ConnectorLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("ConnectorLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss fail.
        /// </summary>
        public static string ConnectorLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("ConnectorLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss is over the pass limit, or reflectance is over the fail limit. The element could be a splitter.
        /// </summary>
        public static string ConnectorLossFailPossibleSplitterLinkReportDescription {
            get {
                return ResourceManager.GetString("ConnectorLossFailPossibleSplitterLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss fail.
        /// </summary>
        public static string ConnectorLossFailPossibleSplitterLinkReportTitle {
            get {
                return ResourceManager.GetString("ConnectorLossFailPossibleSplitterLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss is over the pass limit, or total reflectance is over the fail limit.
        /// </summary>
        public static string ConnectorLossReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("ConnectorLossReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss and reflectance fail.
        /// </summary>
        public static string ConnectorLossReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("ConnectorLossReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss is over the pass limit, or reflectance is over the fail limit. The element could be a splitter.
        /// </summary>
        public static string ConnectorLossReflectanceFailPossibleSplitterLinkReportDescription {
            get {
                return ResourceManager.GetString("ConnectorLossReflectanceFailPossibleSplitterLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss and reflectance fail.
        /// </summary>
        public static string ConnectorLossReflectanceFailPossibleSplitterLinkReportTitle {
            get {
                return ResourceManager.GetString("ConnectorLossReflectanceFailPossibleSplitterLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tier loss is over the allowed limit.
        /// </summary>
        public static string ConnectorSubMeasurementLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("ConnectorSubMeasurementLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss fail.
        /// </summary>
        public static string ConnectorSubMeasurementLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("ConnectorSubMeasurementLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom splitter loss is over the expected limit.
        /// </summary>
        public static string CustomSplitterLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("CustomSplitterLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A suspected matching elements within launch fiber was detected by the Link Start software. This indicates that the first measurement point may not have been fully removed. Please do additional testing at this location to confirm.
        /// </summary>
        public static string ElementInLaunchFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("ElementInLaunchFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element previously identified in launch fiber.
        /// </summary>
        public static string ElementInLaunchFiberLinkReportTitle {
            get {
                return ResourceManager.GetString("ElementInLaunchFiberLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A suspected matching element within the Loop Fiber was detected by the Link Start software. This indicates that the loop fiber was not fully removed. Please do additional testing to confirm. Otherwise, do not use the terminal equipment element.
        /// </summary>
        public static string ElementInLoopFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("ElementInLoopFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element previously identified in loop fiber.
        /// </summary>
        public static string ElementInLoopFiberLinkReportTitle {
            get {
                return ResourceManager.GetString("ElementInLoopFiberLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A suspected matching elements within receive fiber was detected by the Link Start software. This indicates that the loop fiber was not fully removed. Please do additional testing at this location to confirm.
        /// </summary>
        public static string ElementInReceiveFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("ElementInReceiveFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element previously identified in receive fiber.
        /// </summary>
        public static string ElementInReceiveFiberLinkReportTitle {
            get {
                return ResourceManager.GetString("ElementInReceiveFiberLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element loss is not measured.
        /// </summary>
        public static string ElementLossNotMeasuredLinkReportDescription {
            get {
                return ResourceManager.GetString("ElementLossNotMeasuredLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element loss not measured.
        /// </summary>
        public static string ElementLossNotMeasuredLinkReportTitle {
            get {
                return ResourceManager.GetString("ElementLossNotMeasuredLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The required element at the end of the link could not be tested. This is dependent on the type of test being performed, and may mean the receive fiber is missing; the receive lead missing; the splitter missing; or the test cords missing or not connected.
        /// </summary>
        public static string EndOfLinkElementNotTestedLinkReportDescription {
            get {
                return ResourceManager.GetString("EndOfLinkElementNotTestedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of link element not tested.
        /// </summary>
        public static string EndOfLinkElementNotTestedLinkReportTitle {
            get {
                return ResourceManager.GetString("EndOfLinkElementNotTestedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software was unable to locate the fault. This could be because the OTDR settings are invalid; the signal is covered by noise; or multiple peaks were clustered together; etc.
        /// </summary>
        public static string FaultLocateFailedLinkReportDescription {
            get {
                return ResourceManager.GetString("FaultLocateFailedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault location failed.
        /// </summary>
        public static string FaultLocateFailedLinkReportTitle {
            get {
                return ResourceManager.GetString("FaultLocateFailedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link loss is better than the lower loss limit.
        /// </summary>
        public static string GainerLinkReportDescription {
            get {
                return ResourceManager.GetString("GainerLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link loss better than limit.
        /// </summary>
        public static string GainerLinkReportTitle {
            get {
                return ResourceManager.GetString("GainerLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High fiber attenuation distance based loss exceeds maximum allowed limit.
        /// </summary>
        public static string HighFiberAttenuationLinkReportDescription {
            get {
                return ResourceManager.GetString("HighFiberAttenuationLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High fiber attenuation.
        /// </summary>
        public static string HighFiberAttenuationLinkReportTitle {
            get {
                return ResourceManager.GetString("HighFiberAttenuationLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High reflectance event conflict has been detected.
        /// </summary>
        public static string HrdInConflictLinkReportDescription {
            get {
                return ResourceManager.GetString("HrdInConflictLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High reflectance event conflict has been detected on elements {0}.
        /// </summary>
        public static string HrdInConflictLinkReportDescriptionId {
            get {
                return ResourceManager.GetString("HrdInConflictLinkReportDescriptionId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High reflectance event conflict has been detected on elements {0} at a distance of {1}.
        /// </summary>
        public static string HrdInConflictLinkReportDescriptionIdAndDistance {
            get {
                return ResourceManager.GetString("HrdInConflictLinkReportDescriptionIdAndDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High reflectance event conflict.
        /// </summary>
        public static string HrdInConflictLinkReportTitle {
            get {
                return ResourceManager.GetString("HrdInConflictLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment checks may be inadequate when the connection type calls for a direct connect to the OTLS.
        /// </summary>
        public static string HrdStillOnLineLinkReportDescription {
            get {
                return ResourceManager.GetString("HrdStillOnLineLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High reflectance event still on line.
        /// </summary>
        public static string HrdStillOnLineLinkReportTitle {
            get {
                return ResourceManager.GetString("HrdStillOnLineLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injection level loss of the Link is over expected limit. Inspect and clean connection between patch cord and light source. Check that power setting of the light source matches the loss test set settings.
        /// </summary>
        public static string InjectionLossExcessLinkReportDescription {
            get {
                return ResourceManager.GetString("InjectionLossExcessLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injection level loss of link is too high.
        /// </summary>
        public static string InjectionLossExcessLinkReportTitle {
            get {
                return ResourceManager.GetString("InjectionLossExcessLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inspect and clean recommendation
        /// </summary>
        public static string InspectAndCleanLinkReportDescription {
            get {
                return ResourceManager.GetString("InspectAndCleanLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inspect and clean recommendation
        /// </summary>
        public static string InspectAndCleanLinkReportTitle {
            get {
                return ResourceManager.GetString("InspectAndCleanLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If the Light Source does not come on, then set the power level via the OLS screen.
        /// </summary>
        public static string InternalEventStatusLinkReportDescription {
            get {
                return ResourceManager.GetString("InternalEventStatusLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal event status exceed expected value.
        /// </summary>
        public static string InternalEventStatusLinkReportTitle {
            get {
                return ResourceManager.GetString("InternalEventStatusLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The OLM will now perform a default nulling using factory settings.
        /// </summary>
        public static string InvalidNullingDefaultLinkReportDescription {
            get {
                return ResourceManager.GetString("InvalidNullingDefaultLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nulling failure indicated wrong user input for cord length, FIC value, and/or Fiber Index.
        /// </summary>
        public static string InvalidNullingLinkReportDescription {
            get {
                return ResourceManager.GetString("InvalidNullingLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid nulling settings.
        /// </summary>
        public static string InvalidNullingLinkReportTitle {
            get {
                return ResourceManager.GetString("InvalidNullingLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access fiber loss (tier 2) is over the pass limit.
        /// </summary>
        public static string LastMilePonAccessFiberLossToHighLinkReportDescription {
            get {
                return ResourceManager.GetString("LastMilePonAccessFiberLossToHighLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access fiber loss (tier 2) is too high.
        /// </summary>
        public static string LastMilePonAccessFiberLossToHighLinkReportTitle {
            get {
                return ResourceManager.GetString("LastMilePonAccessFiberLossToHighLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a potential fault in the last mile PON link. Due to the Splitter not present, the fiber break could be caused by an open tap port or an open connection in that location.
        /// </summary>
        public static string LastMilePonFaultLinkReportDescription {
            get {
                return ResourceManager.GetString("LastMilePonFaultLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a potential fault in the last mile PON link. Due to the Splitter not present, the fiber break could be caused by an open tap port or an open connection in that location: Splitter to ONT or Pig-tail to ONT.
        /// </summary>
        public static string LastMilePonFaultLinkReportDescriptionPossibleFiberBreak {
            get {
                return ResourceManager.GetString("LastMilePonFaultLinkReportDescriptionPossibleFiberBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a potential fault in the last mile PON link. Due to the Splitter not present, the fiber break could be caused by an open tap port or an open connection in that location: Fiber Break or Splitter was not connected.
        /// </summary>
        public static string LastMilePonFaultLinkReportDescriptionSplitterNotConnected {
            get {
                return ResourceManager.GetString("LastMilePonFaultLinkReportDescriptionSplitterNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible fiber break detected on PON.
        /// </summary>
        public static string LastMilePonFaultLinkReportTitle {
            get {
                return ResourceManager.GetString("LastMilePonFaultLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a macrobend or a small fiber break in last mile PON link. Normally the splitter and receive fiber are in a splice box where the the fiber could have been pinched. 
        ///
        ///Long range break can be caused by a fault near the Main Splice Point, while a close range break could be caused in the receive fiber or a splitter.
        /// </summary>
        public static string LastMilePonMacrobendLinkReportDescription {
            get {
                return ResourceManager.GetString("LastMilePonMacrobendLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macrobend detected.
        /// </summary>
        public static string LastMilePonMacrobendLinkReportTitle {
            get {
                return ResourceManager.GetString("LastMilePonMacrobendLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Captured splitter ratio doesn&apos;t match the expected value.
        /// </summary>
        public static string LastMilePonSplitterRatioToHighLinkReportDescription {
            get {
                return ResourceManager.GetString("LastMilePonSplitterRatioToHighLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter ratio doesn&apos;t match expected value.
        /// </summary>
        public static string LastMilePonSplitterRatioToHighLinkReportTitle {
            get {
                return ResourceManager.GetString("LastMilePonSplitterRatioToHighLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected elements in launch fiber calibration.
        /// </summary>
        public static string LaunchFiberCalibrationUnexpectedElementsLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberCalibrationUnexpectedElementsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber calibration unexpected elements.
        /// </summary>
        public static string LaunchFiberCalibrationUnexpectedElementsLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberCalibrationUnexpectedElementsLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber to link connection.
        /// </summary>
        public static string LaunchFiberConnectionLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberConnectionLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch Fiber Connection.
        /// </summary>
        public static string LaunchFiberConnectionLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberConnectionLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No connector could be detected at the end of the launch fiber prior to the first link element.
        /// </summary>
        public static string LaunchFiberConnectionNotFoundLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberConnectionNotFoundLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No connector could be detected at the end of the launch fiber prior to the first link element. Ensure the launch fiber is connected to the OLX.
        /// </summary>
        public static string LaunchFiberConnectionNotFoundLinkReportDescriptionForOlx {
            get {
                return ResourceManager.GetString("LaunchFiberConnectionNotFoundLinkReportDescriptionForOlx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber connection not found.
        /// </summary>
        public static string LaunchFiberConnectionNotFoundLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberConnectionNotFoundLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber to link connection is over the limit.
        /// </summary>
        public static string LaunchFiberLinkConnectionLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberLinkConnectionLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber connection loss or reflectance is over the limit.
        /// </summary>
        public static string LaunchFiberLinkConnectionLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberLinkConnectionLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link is {0} longer than requested. Pulse width very low. Possible connection error on cord, contaminated connection, or misconfigured module. Length and loss results may not be accurate, and PON and Attenuation tests may not measure correctly. Please resolve before performing the Link test again.
        /// </summary>
        public static string LaunchFiberLongerLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberLongerLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch Fiber longer than expected by {0}.
        /// </summary>
        public static string LaunchFiberLongerLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberLongerLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The launch fiber appears to be too long for this measurement.  This means a different launch fiber with a shallow angle fusion splice may be necessary.
        /// </summary>
        public static string LaunchFiberTooLongLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberTooLongLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber too long.
        /// </summary>
        public static string LaunchFiberTooLongLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberTooLongLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The launch fiber appears to be acceptable but somewhat shorter than recommended for this measurement.  This means a different launch fiber with a shallow angle fusion splice may be either advisable to use instead of this one or unavailable.
        /// </summary>
        public static string LaunchFiberTooShortLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberTooShortLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber too short.
        /// </summary>
        public static string LaunchFiberTooShortLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberTooShortLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected elements in launch fiber.
        /// </summary>
        public static string LaunchFiberUnexpectedElementsLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchFiberUnexpectedElementsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch fiber unexpected elements.
        /// </summary>
        public static string LaunchFiberUnexpectedElementsLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchFiberUnexpectedElementsLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected elements in launch and/or receive fiber are not aligned. Ensure the loop fiber is configured as Extra Loop Fiber with no require fiber values or extra connector to achieve this measuement type.
        /// </summary>
        public static string LaunchReceiveFiberLongerLinkReportDescription {
            get {
                return ResourceManager.GetString("LaunchReceiveFiberLongerLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch and/or receive fiber longer than expected due to unexpected elements being detected.
        /// </summary>
        public static string LaunchReceiveFiberLongerLinkReportTitle {
            get {
                return ResourceManager.GetString("LaunchReceiveFiberLongerLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line injection loss measurement was not accurate. Please fix issue and retry the Link Start.
        /// </summary>
        public static string LineInjectionLossNotAccurateLinkReportDescription {
            get {
                return ResourceManager.GetString("LineInjectionLossNotAccurateLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line injection loss measurement not accurate.
        /// </summary>
        public static string LineInjectionLossNotAccurateLinkReportTitle {
            get {
                return ResourceManager.GetString("LineInjectionLossNotAccurateLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal loss of a connector over {0}.
        /// </summary>
        public static string LinkConnectionLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkConnectionLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss over limit.
        /// </summary>
        public static string LinkConnectionLinkReportTitle {
            get {
                return ResourceManager.GetString("LinkConnectionLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Potential connection issue or splice missing.
        /// </summary>
        public static string LinkLossOutOfRangeLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkLossOutOfRangeLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is out of range lower bound.
        /// </summary>
        public static string LinkLossOutOfRangeLinkReportTitle {
            get {
                return ResourceManager.GetString("LinkLossOutOfRangeLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dirty connections or missing split.
        /// </summary>
        public static string LinkLossOverEstimatedLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkLossOverEstimatedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Greater loss than expected.
        /// </summary>
        public static string LinkLossOverEstimatedLinkReportTitle {
            get {
                return ResourceManager.GetString("LinkLossOverEstimatedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link loss is over limit. 
        /// </summary>
        public static string LinkLossToHighForMeasurementTypeLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkLossToHighForMeasurementTypeLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link loss is too high.
        /// </summary>
        public static string LinkLossToHighForMeasurementTypeLinkReportTitle {
            get {
                return ResourceManager.GetString("LinkLossToHighForMeasurementTypeLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link loss over limit. If using Optical PON mode (real world PON simulation) The OLM must be nulled against the PON Light Source or a Fiber Loop prior to measurement.
        /// </summary>
        public static string LinkLossToHighForOlxPonConnectLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkLossToHighForOlxPonConnectLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The received signal is not strong enough at the beginning of the curve. Check for a wrong attachment or a broken connection with the reference light source.
        /// </summary>
        public static string LinkStartExcludedLinkReportDescription {
            get {
                return ResourceManager.GetString("LinkStartExcludedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link start was excluded.
        /// </summary>
        public static string LinkStartExcludedLinkReportTitle {
            get {
                return ResourceManager.GetString("LinkStartExcludedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected element in loop fiber calibration.
        /// </summary>
        public static string LoopFiberCalibrationUnexpectedElementLinkReportDescription {
            get {
                return ResourceManager.GetString("LoopFiberCalibrationUnexpectedElementLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop fiber calibration unexpected elements.
        /// </summary>
        public static string LoopFiberCalibrationUnexpectedElementLinkReportTitle {
            get {
                return ResourceManager.GetString("LoopFiberCalibrationUnexpectedElementLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector or splice after Loop fiber configured by user was not detected by the Link Start software. This could be a result of incorrect estimation of the loop fiber length. Configure the current loop fiber as Extra Loop Fiber and retest.
        /// </summary>
        public static string LoopFiberConnectionNotFoundLinkReportDescription {
            get {
                return ResourceManager.GetString("LoopFiberConnectionNotFoundLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop fiber connection not found.
        /// </summary>
        public static string LoopFiberConnectionNotFoundLinkReportTitle {
            get {
                return ResourceManager.GetString("LoopFiberConnectionNotFoundLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The loop fiber appears to be acceptable but short for this measurement.  This means a different loop fiber with a shallow angle fusion splice may be advisable to use instead of this one.
        /// </summary>
        public static string LoopFiberTooShortLinkReportDescription {
            get {
                return ResourceManager.GetString("LoopFiberTooShortLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop fiber too short.
        /// </summary>
        public static string LoopFiberTooShortLinkReportTitle {
            get {
                return ResourceManager.GetString("LoopFiberTooShortLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected elements in the Loop Fiber.
        /// </summary>
        public static string LoopFiberUnexpectedElementsLinkReportDescription {
            get {
                return ResourceManager.GetString("LoopFiberUnexpectedElementsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop fiber unexpected elements.
        /// </summary>
        public static string LoopFiberUnexpectedElementsLinkReportTitle {
            get {
                return ResourceManager.GetString("LoopFiberUnexpectedElementsLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss was not measured at the desired wavelength due to the resolution of the measurement.
        /// </summary>
        public static string LossNotMeasuredAtWavelengthLinkReportDescription {
            get {
                return ResourceManager.GetString("LossNotMeasuredAtWavelengthLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss not measured at wavelength.
        /// </summary>
        public static string LossNotMeasuredAtWavelengthLinkReportTitle {
            get {
                return ResourceManager.GetString("LossNotMeasuredAtWavelengthLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the pass limit, or reflectance is over the fail limit for slightly underestimated tiers.
        /// </summary>
        public static string LossReflectanceUnderEstimatedFailLinkReportDescription {
            get {
                return ResourceManager.GetString("LossReflectanceUnderEstimatedFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss and reflectance fail underestimated.
        /// </summary>
        public static string LossReflectanceUnderEstimatedFailLinkReportTitle {
            get {
                return ResourceManager.GetString("LossReflectanceUnderEstimatedFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the pass limit, or reflectance is over the unknown type limit for slightly underestimated tiers.
        /// </summary>
        public static string LossReflectanceUnderEstimatedUnknownLinkReportDescription {
            get {
                return ResourceManager.GetString("LossReflectanceUnderEstimatedUnknownLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss and reflectance unknown under estimated.
        /// </summary>
        public static string LossReflectanceUnderEstimatedUnknownLinkReportTitle {
            get {
                return ResourceManager.GetString("LossReflectanceUnderEstimatedUnknownLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the expected limit.
        /// </summary>
        public static string LossUncertaintyLinkReportDescription {
            get {
                return ResourceManager.GetString("LossUncertaintyLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss uncertainty.
        /// </summary>
        public static string LossUncertaintyLinkReportTitle {
            get {
                return ResourceManager.GetString("LossUncertaintyLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the pass limit with slightly underestimated tiers.
        /// </summary>
        public static string LossUnderEstimatedFailLinkReportDescription {
            get {
                return ResourceManager.GetString("LossUnderEstimatedFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss fail underestimated.
        /// </summary>
        public static string LossUnderEstimatedFailLinkReportTitle {
            get {
                return ResourceManager.GetString("LossUnderEstimatedFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the unknown losses limit in slightly underestimated tiers.
        /// </summary>
        public static string LossUnderEstimatedUnknownLinkReportDescription {
            get {
                return ResourceManager.GetString("LossUnderEstimatedUnknownLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss unknown under estimated.
        /// </summary>
        public static string LossUnderEstimatedUnknownLinkReportTitle {
            get {
                return ResourceManager.GetString("LossUnderEstimatedUnknownLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In two localized run and other designed tests (sixtuple run), the distance based loss is measured and it detected macro bend in the tested fiber.
        /// </summary>
        public static string MacrobendLinkReportDescription {
            get {
                return ResourceManager.GetString("MacrobendLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Localized macro bend (previously known as In field macro bend analyzer).
        /// </summary>
        public static string MacrobendLinkReportTitle {
            get {
                return ResourceManager.GetString("MacrobendLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There could be a splitter that is not desired in the link because there were more than one set of positive and negative peaks detected. This could also be a macro bend.
        /// </summary>
        public static string MultiplePeaksDetectedLinkReportDescription {
            get {
                return ResourceManager.GetString("MultiplePeaksDetectedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple peak positive negative events.
        /// </summary>
        public static string MultiplePeaksDetectedLinkReportTitle {
            get {
                return ResourceManager.GetString("MultiplePeaksDetectedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple high reflectance events detected.
        /// </summary>
        public static string NoNewHrdDetectedLinkReportDescription {
            get {
                return ResourceManager.GetString("NoNewHrdDetectedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No new high reflectance detected.
        /// </summary>
        public static string NoNewHrdDetectedLinkReportTitle {
            get {
                return ResourceManager.GetString("NoNewHrdDetectedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otdr Analysis Comment.
        /// </summary>
        public static string OtdrAnalysisComment {
            get {
                return ResourceManager.GetString("OtdrAnalysisComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance is over limit, lower the pass limit in the Configuration Tool.
        /// </summary>
        public static string OtdrConnectorFailLaunchFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorFailLaunchFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss and/or reflectance fail.
        /// </summary>
        public static string OtdrConnectorFailLaunchFiberLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorFailLaunchFiberLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance is over limit.
        /// </summary>
        public static string OtdrConnectorFailLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR connector loss and/or reflectance fail.
        /// </summary>
        public static string OtdrConnectorFailLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance from multiple launch fibers is over limit, lower the pass limit in the Configuration Tool.
        /// </summary>
        public static string OtdrConnectorFailMultiPortsLaunchFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorFailMultiPortsLaunchFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance from multiple launch fibers is over limit.
        /// </summary>
        public static string OtdrConnectorFailMultiPortsLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorFailMultiPortsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss or reflectance is over the lower limit.
        /// </summary>
        public static string OtdrConnectorLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss above limit.
        /// </summary>
        public static string OtdrConnectorLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss or reflectance is over the lower limit, adjust the pass limit in the Configuration Tool.
        /// </summary>
        public static string OtdrConnectorLossWarningLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorLossWarningLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss above limit.
        /// </summary>
        public static string OtdrConnectorLossWarningLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorLossWarningLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector reflectance is over limit, lower the pass limit in the Configuration Tool.
        /// </summary>
        public static string OtdrConnectorReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector reflectance failure.
        /// </summary>
        public static string OtdrConnectorReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector reflectance is over limit.
        /// </summary>
        public static string OtdrConnectorReflectanceWarningLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorReflectanceWarningLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector reflectance failure.
        /// </summary>
        public static string OtdrConnectorReflectanceWarningLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorReflectanceWarningLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance is marginal.
        /// </summary>
        public static string OtdrConnectorWarningLaunchFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningLaunchFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector loss and/or reflectance marginal.
        /// </summary>
        public static string OtdrConnectorWarningLaunchFiberLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningLaunchFiberLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance is marginal.
        /// </summary>
        public static string OtdrConnectorWarningLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR connector loss and/or reflectance marginal.
        /// </summary>
        public static string OtdrConnectorWarningLinkReportTitle {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance from multiple launch fibers is marginal, adjust the pass limit in the Configuration Tool.
        /// </summary>
        public static string OtdrConnectorWarningMultiPortsLaunchFiberLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningMultiPortsLaunchFiberLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined the connector loss and/or reflectance from multiple launch fibers is marginal.
        /// </summary>
        public static string OtdrConnectorWarningMultiPortsLinkReportDescription {
            get {
                return ResourceManager.GetString("OtdrConnectorWarningMultiPortsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible echo in high reflectance event.
        /// </summary>
        public static string PossibleEchoOnHrdReportDescription {
            get {
                return ResourceManager.GetString("PossibleEchoOnHrdReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Echo on high reflectance event.
        /// </summary>
        public static string PossibleEchoOnHrdReportTitle {
            get {
                return ResourceManager.GetString("PossibleEchoOnHrdReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a potential end of branch.
        /// </summary>
        public static string PossibleEndOfBranchLinkReportDescription {
            get {
                return ResourceManager.GetString("PossibleEndOfBranchLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible end of branch detected.
        /// </summary>
        public static string PossibleEndOfBranchLinkReportTitle {
            get {
                return ResourceManager.GetString("PossibleEndOfBranchLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a macrobend or a small fiber break. A macrobend can result in a reflective event with a loss.
        /// </summary>
        public static string PossibleMacrobendLinkReportDescription {
            get {
                return ResourceManager.GetString("PossibleMacrobendLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macrobend detected.
        /// </summary>
        public static string PossibleMacrobendLinkReportTitle {
            get {
                return ResourceManager.GetString("PossibleMacrobendLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a macrobend, or a small fiber break change that is not easily discernable using the OTDR.
        /// </summary>
        public static string PossibleMacrobendLiveLinkReportDescription {
            get {
                return ResourceManager.GetString("PossibleMacrobendLiveLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macrobend detected-unknown level.
        /// </summary>
        public static string PossibleMacrobendLiveLinkReportTitle {
            get {
                return ResourceManager.GetString("PossibleMacrobendLiveLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New high reflectance event added at the end of the curve. The captured OTDR curve is lossy. It is recommended to perform a launch fiber calibration.
        /// </summary>
        public static string PossibleOverlappingNewHrdLinkReportDescription {
            get {
                return ResourceManager.GetString("PossibleOverlappingNewHrdLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible overlapping new HRD on signal.
        /// </summary>
        public static string PossibleOverlappingNewHrdLinkReportTitle {
            get {
                return ResourceManager.GetString("PossibleOverlappingNewHrdLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software has detected a possible splitter in the link.
        /// </summary>
        public static string PossibleSplitterLinkReportDescription {
            get {
                return ResourceManager.GetString("PossibleSplitterLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible splitter detected.
        /// </summary>
        public static string PossibleSplitterLinkReportTitle {
            get {
                return ResourceManager.GetString("PossibleSplitterLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device is detecting high signal power, which may be caused by fiber ends over-contaminated with oil from skin or dust, OTDR laser power over-driven or wrongly configured, or fiber system with gain elements installed such as a splicing machine or splitter. Please inspect, clean, or modify the testing approach.
        /// </summary>
        public static string PowerMeasurementHigh {
            get {
                return ResourceManager.GetString("PowerMeasurementHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device is detecting low signal power, which may be caused by fiber link length/loss exceeding the OTDR range capability, OTDR port over-contaminated by dust/oil, OTDR laser power wrongly configured. Please inspect, shorten fiber to test, or modify the pulse width and range.
        /// </summary>
        public static string PowerMeasurementLow {
            get {
                return ResourceManager.GetString("PowerMeasurementLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected element in receive fiber calibration.
        /// </summary>
        public static string ReceiveFiberCalibrationUnexpectedElementsLinkReportDescription {
            get {
                return ResourceManager.GetString("ReceiveFiberCalibrationUnexpectedElementsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber calibration unexpected elements.
        /// </summary>
        public static string ReceiveFiberCalibrationUnexpectedElementsLinkReportTitle {
            get {
                return ResourceManager.GetString("ReceiveFiberCalibrationUnexpectedElementsLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector or splice after receive fiber configured by user was not detected by the Link Start software. This could be a result of incorrect estimation of the receive fiber length. Configure the current receive fiber as Extra Receive Lead and retest.
        /// </summary>
        public static string ReceiveFiberConnectionNotFoundLinkReportDescription {
            get {
                return ResourceManager.GetString("ReceiveFiberConnectionNotFoundLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber connection not found.
        /// </summary>
        public static string ReceiveFiberConnectionNotFoundLinkReportTitle {
            get {
                return ResourceManager.GetString("ReceiveFiberConnectionNotFoundLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link is {0} longer than requested. Pulse width very low. Possible connection error on cord, contaminated connection, or misconfigured module. Length and loss results may not be accurate, and PON and Attenuation tests may not measure correctly. Please resolve before performing the Link test again.
        /// </summary>
        public static string ReceiveFiberLongerLinkReportDescription {
            get {
                return ResourceManager.GetString("ReceiveFiberLongerLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive Fiber longer than expected by {0}.
        /// </summary>
        public static string ReceiveFiberLongerLinkReportTitle {
            get {
                return ResourceManager.GetString("ReceiveFiberLongerLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber appears to be acceptable but short for this measurement.
        /// </summary>
        public static string ReceiveFiberTooShortLinkReportDescription {
            get {
                return ResourceManager.GetString("ReceiveFiberTooShortLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber appears to be acceptable but short for this measurement.  This means a different Receive lead with a shallow angle fusion splice may be advisable to use instead of this one.
        /// </summary>
        public static string ReceiveFiberTooShortLinkReportDescriptionLink {
            get {
                return ResourceManager.GetString("ReceiveFiberTooShortLinkReportDescriptionLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber too short.
        /// </summary>
        public static string ReceiveFiberTooShortLinkReportTitle {
            get {
                return ResourceManager.GetString("ReceiveFiberTooShortLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected unexpected elements in the Receive Fiber.
        /// </summary>
        public static string ReceiveFiberUnexpectedElementsLinkReportDescription {
            get {
                return ResourceManager.GetString("ReceiveFiberUnexpectedElementsLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receive fiber unexpected elements.
        /// </summary>
        public static string ReceiveFiberUnexpectedElementsLinkReportTitle {
            get {
                return ResourceManager.GetString("ReceiveFiberUnexpectedElementsLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test cord appears to be shorter than was measured during calibration, so the loss may be out of range in some cases due to possible connection error on cord, contaminated connection, or misconfigured module. Loss results may not be accurate.
        /// </summary>
        public static string RecommendTestCordLengthCalibrationLinkReportDescription {
            get {
                return ResourceManager.GetString("RecommendTestCordLengthCalibrationLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test cord appears to be shorter than was measured during calibration, so the loss may be out of range in some cases due to possible connection error on cord, contaminated connection, or misconfigured module. Loss results may not be accurate.
        /// </summary>
        public static string RecommendTestCordLengthLinkReportDescription {
            get {
                return ResourceManager.GetString("RecommendTestCordLengthLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recommend using longer test cord.
        /// </summary>
        public static string RecommendTestCordLengthLinkReportTitle {
            get {
                return ResourceManager.GetString("RecommendTestCordLengthLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reflectance is over limit.
        /// </summary>
        public static string ReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("ReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reflectance fail.
        /// </summary>
        public static string ReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("ReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the pass limit, or reflectance is over the fail limit for slightly underestimated tiers.
        /// </summary>
        public static string ReflectanceUnderEstimatedFailLinkReportDescription {
            get {
                return ResourceManager.GetString("ReflectanceUnderEstimatedFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss and reflectance fail.
        /// </summary>
        public static string ReflectanceUnderEstimatedFailLinkReportTitle {
            get {
                return ResourceManager.GetString("ReflectanceUnderEstimatedFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss is over the pass limit, or reflectance is over the unknown type limit for slightly underestimated tiers.
        /// </summary>
        public static string ReflectanceUnderEstimatedUnknownLinkReportDescription {
            get {
                return ResourceManager.GetString("ReflectanceUnderEstimatedUnknownLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss and reflectance unknown under estimated.
        /// </summary>
        public static string ReflectanceUnderEstimatedUnknownLinkReportTitle {
            get {
                return ResourceManager.GetString("ReflectanceUnderEstimatedUnknownLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh of RBS failed due to HRD encroaching the fault. This could be false if real RBS conditions were encountered.
        /// </summary>
        public static string RefreshRbsFailDueToHrdInFaultLinkReportDescription {
            get {
                return ResourceManager.GetString("RefreshRbsFailDueToHrdInFaultLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh RBS failed due to HRD in the fault.
        /// </summary>
        public static string RefreshRbsFailDueToHrdInFaultLinkReportTitle {
            get {
                return ResourceManager.GetString("RefreshRbsFailDueToHrdInFaultLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The distance between the local collimators has been determined, and it is not enough length for proper nulling/calibration. Try a different method or increase the distance.
        /// </summary>
        public static string ShortJumperDetectedLinkReportDescription {
            get {
                return ResourceManager.GetString("ShortJumperDetectedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The OLM has detected the jumper is too short.
        /// </summary>
        public static string ShortJumperDetectedLinkReportTitle {
            get {
                return ResourceManager.GetString("ShortJumperDetectedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined that the launch fiber calibration could not be performed due to the launch fibers being too short. Try a different method or increase the distance.
        /// </summary>
        public static string ShortJumpersDetectedLaunchCalibrationLinkReportDescription {
            get {
                return ResourceManager.GetString("ShortJumpersDetectedLaunchCalibrationLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined that the launch fiber calibration could not be performed due to the launch fibers being too short.
        /// </summary>
        public static string ShortJumpersDetectedLaunchCalibrationLinkReportTitle {
            get {
                return ResourceManager.GetString("ShortJumpersDetectedLaunchCalibrationLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined that the test cord calibration could not be performed due to the launch fibers being too short. Try a different method or increase the distance.
        /// </summary>
        public static string ShortJumpersDetectedTestCordCalibrationLinkReportDescription {
            get {
                return ResourceManager.GetString("ShortJumpersDetectedTestCordCalibrationLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTDR determined that the test cord calibration could not be performed due to the launch fibers being too short.
        /// </summary>
        public static string ShortJumpersDetectedTestCordCalibrationLinkReportTitle {
            get {
                return ResourceManager.GetString("ShortJumpersDetectedTestCordCalibrationLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This occurs when the OLM is configured for a PON signature or the Link Start software was started after a PON test and the required PON signature were not caught. Ensure the source is active or nulled and retest.
        /// </summary>
        public static string SignatureNotFoundLinkReportDescription {
            get {
                return ResourceManager.GetString("SignatureNotFoundLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PON Identification Signatures not found.
        /// </summary>
        public static string SignatureNotFoundLinkReportTitle {
            get {
                return ResourceManager.GetString("SignatureNotFoundLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PON signatures expected are not present in the tested fiber. Check the wavelength paramteres under switch function causing this issue. Please adjust before running PON test again.
        /// </summary>
        public static string SignatureNotFoundMissingWavelengthLinkReportDescription {
            get {
                return ResourceManager.GetString("SignatureNotFoundMissingWavelengthLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splice loss is over the pass limit.
        /// </summary>
        public static string SpliceLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("SpliceLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splice loss fail.
        /// </summary>
        public static string SpliceLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("SpliceLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splice loss is over the average loss.  The element could be a splitter.
        /// </summary>
        public static string SpliceLossFailPossibleSplitterLinkReportDescription {
            get {
                return ResourceManager.GetString("SpliceLossFailPossibleSplitterLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splice loss fail.
        /// </summary>
        public static string SpliceLossFailPossibleSplitterLinkReportTitle {
            get {
                return ResourceManager.GetString("SpliceLossFailPossibleSplitterLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss of tier is over the allowed limit.
        /// </summary>
        public static string SpliceSubMeasurementLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("SpliceSubMeasurementLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splice loss fail.
        /// </summary>
        public static string SpliceSubMeasurementLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("SpliceSubMeasurementLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss is over the upper loss limit.
        /// </summary>
        public static string SplitterLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("SplitterLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss fail.
        /// </summary>
        public static string SplitterLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("SplitterLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss is over the upper loss limit, or reflectance is over the fail limit.
        /// </summary>
        public static string SplitterLossReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("SplitterLossReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss or reflectance fail.
        /// </summary>
        public static string SplitterLossReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("SplitterLossReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user must configure a splitter switch tree ratio in the Ratio tab.
        /// </summary>
        public static string SplitterRatioNotSpecifiedLinkReportDescription {
            get {
                return ResourceManager.GetString("SplitterRatioNotSpecifiedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter ratio not specified.
        /// </summary>
        public static string SplitterRatioNotSpecifiedLinkReportTitle {
            get {
                return ResourceManager.GetString("SplitterRatioNotSpecifiedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss characteristic of connection between ONT/PC is excessive, either due to poor cord quality, dirty port, or mismatched connector type.
        /// </summary>
        public static string SwitchConnectionLinkReportDescription {
            get {
                return ResourceManager.GetString("SwitchConnectionLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch connection loss over limit.
        /// </summary>
        public static string SwitchConnectionLinkReportTitle {
            get {
                return ResourceManager.GetString("SwitchConnectionLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss characteristic of connection with ONT/PC has changed during the test, indicating instability in the switch port contact.
        /// </summary>
        public static string SwitchConnectionWorsenLinkReportDescription {
            get {
                return ResourceManager.GetString("SwitchConnectionWorsenLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch connection loss worsening.
        /// </summary>
        public static string SwitchConnectionWorsenLinkReportTitle {
            get {
                return ResourceManager.GetString("SwitchConnectionWorsenLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The required element that the launch fiber is connected to could not be tested.
        /// </summary>
        public static string SwitchNotFoundInCalibrationLinkReportDescription {
            get {
                return ResourceManager.GetString("SwitchNotFoundInCalibrationLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The required element at the end of the link could not be tested.
        /// </summary>
        public static string SwitchNotFoundLinkReportDescription {
            get {
                return ResourceManager.GetString("SwitchNotFoundLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch port not found.
        /// </summary>
        public static string SwitchNotFoundLinkReportTitle {
            get {
                return ResourceManager.GetString("SwitchNotFoundLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A suspected ONT/PC was detected by the Link Start software.
        /// </summary>
        public static string TerminalEquipmentLinkReportDescriptionDetected {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportDescriptionDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ONT Port Not Connected.
        /// </summary>
        public static string TerminalEquipmentLinkReportDescriptionNotConnected {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportDescriptionNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Link Start software detected that the receive lead is too long, and the receive lead, the splitter, or the ONT may not be connected.
        /// </summary>
        public static string TerminalEquipmentLinkReportDescriptionPossibleBreak {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportDescriptionPossibleBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected terminal equipment.
        /// </summary>
        public static string TerminalEquipmentLinkReportTitleDetected {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportTitleDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ONT Connection Missing.
        /// </summary>
        public static string TerminalEquipmentLinkReportTitleNotConnected {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportTitleNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break detected in PON.
        /// </summary>
        public static string TerminalEquipmentLinkReportTitlePossibleBreak {
            get {
                return ResourceManager.GetString("TerminalEquipmentLinkReportTitlePossibleBreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated connector loss or reflectance of a switch extension cord, or other available test cord is over the pass limit, or the port is dirty, float, or incorrect connector type. It is recommended to attempt another test cord, or clean and retest the Link.
        /// </summary>
        public static string TestCordConnectorLossLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordConnectorLossLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord connector loss fail.
        /// </summary>
        public static string TestCordConnectorLossLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordConnectorLossLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated connector reflectance of a switch extension cord, or other available test cord is over the pass limit, or the port is dirty, float, or incorrect connector type. It is recommended to attempt another test cord, or clean and retest the Link.
        /// </summary>
        public static string TestCordFirstConnectorReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordFirstConnectorReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord connector reflectance fail.
        /// </summary>
        public static string TestCordFirstConnectorReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordFirstConnectorReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated connector reflectance of a switch extension cord, or other available test cord was marginal, or the port is dirty, float, or incorrect connector type. It is recommended to attempt another test cord, or clean and retest the Link.
        /// </summary>
        public static string TestCordFirstConnectorReflectanceWarningLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordFirstConnectorReflectanceWarningLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord connector reflectance marginal.
        /// </summary>
        public static string TestCordFirstConnectorReflectanceWarningLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordFirstConnectorReflectanceWarningLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated reflectance of the final connector before attaching the link, or of the loop fiber is over the pass limit. Try another test cord, or do link only testing directly to the power source.
        /// </summary>
        public static string TestCordLastConnectorReflectanceLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordLastConnectorReflectanceLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord last connector reflectance fail.
        /// </summary>
        public static string TestCordLastConnectorReflectanceLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordLastConnectorReflectanceLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Cord loss calibration has failed, or expected splice loss does not match measurement. Try at least two other loss test cords for testing.
        /// </summary>
        public static string TestCordLossCalibrationFailLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordLossCalibrationFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord loss calibration fail.
        /// </summary>
        public static string TestCordLossCalibrationFailLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordLossCalibrationFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch port appears to have no contact.
        /// </summary>
        public static string TestCordNotConnectedLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordNotConnectedLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord not connected.
        /// </summary>
        public static string TestCordNotConnectedLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordNotConnectedLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord appears to be longer than was measured during calibration, so the loss may be out of range in some cases. Loss results may not be accurate.
        /// </summary>
        public static string TestCordTooLongLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordTooLongLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord too long.
        /// </summary>
        public static string TestCordTooLongLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordTooLongLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector reflectance failure or alternative reflectance tolerances could not be determined. Perform switch test only or attempt a higher quality test cord.
        /// </summary>
        public static string TestCordTooShortForReflectanceLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordTooShortForReflectanceLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cord is too short for reflectance measurement.
        /// </summary>
        public static string TestCordTooShortForReflectanceLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordTooShortForReflectanceLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test cord appears to be acceptable but somewhat shorter than recommended for this measurement.  
        /// </summary>
        public static string TestCordTooShortLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordTooShortLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test cord too short.
        /// </summary>
        public static string TestCordTooShortLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordTooShortLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected elements in the test cord can lead to lower than expected losses measured in the test.
        /// </summary>
        public static string TestCordTooShortPossibleLossLinkReportDescription {
            get {
                return ResourceManager.GetString("TestCordTooShortPossibleLossLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loss analysis could not be performed.
        /// </summary>
        public static string TestCordTooShortPossibleLossLinkReportTitle {
            get {
                return ResourceManager.GetString("TestCordTooShortPossibleLossLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss is over the pass limit.
        /// </summary>
        public static string TwoByNSplitterLossFailLinkReportDescription {
            get {
                return ResourceManager.GetString("TwoByNSplitterLossFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss fail.
        /// </summary>
        public static string TwoByNSplitterLossFailLinkReportTitle {
            get {
                return ResourceManager.GetString("TwoByNSplitterLossFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss is over the pass limit, or reflectance is over the fail limit.
        /// </summary>
        public static string TwoByNSplitterLossReflectanceFailLinkReportDescription {
            get {
                return ResourceManager.GetString("TwoByNSplitterLossReflectanceFailLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Splitter loss and reflectance fail.
        /// </summary>
        public static string TwoByNSplitterLossReflectanceFailLinkReportTitle {
            get {
                return ResourceManager.GetString("TwoByNSplitterLossReflectanceFailLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test cord appears to be too short for this measurement.  Either move to a longer test cord for this measurement, or configure the required fiber of the test cord.
        /// </summary>
        public static string UseLongerTestCordLinkReportDescription {
            get {
                return ResourceManager.GetString("UseLongerTestCordLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use longer test cord.
        /// </summary>
        public static string UseLongerTestCordLinkReportTitle {
            get {
                return ResourceManager.GetString("UseLongerTestCordLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This issue has occurred because the auto-null was set for OLTS, whereas the nulling was done for VFL.
        /// </summary>
        public static string UseStandardModeLinkReportLinkReportDescription {
            get {
                return ResourceManager.GetString("UseStandardModeLinkReportLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Link Start standard mode to perform link test.
        /// </summary>
        public static string UseStandardModeLinkReportLinkReportTitle {
            get {
                return ResourceManager.GetString("UseStandardModeLinkReportLinkReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  • only Port 1  is available for PON measurement. 
        ///
        ///   • Only Port 1 (Optical Port 1) and Port 3 (Optical Port 2) are available for Loss Non-PON and Power Trace Measurements.
        ///
        ///  • Only Port 3 (Optical Port 2) is available for OTDR Measurements.
        ///
        /// </summary>
        public static string VerifySelectedPortLinkReportDescription {
            get {
                return ResourceManager.GetString("VerifySelectedPortLinkReportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect port is configured. Correct this to one of the followings:.
        /// </summary>
        public static string VerifySelectedPortLinkReportTitle {
            get {
                return ResourceManager.GetString("VerifySelectedPortLinkReportTitle", resourceCulture);
            }
        }
    }
}
