// Strongly typed access to the part's resource strings (Resources.resx), written from the keys the code reads.
namespace Ralsanex.Oltsx.Properties {
    using System;

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Oltsx.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AnyWavelength {
            get { return ResourceManager.GetString("AnyWavelength", resourceCulture); }
        }


        internal static string AvgLoss {
            get { return ResourceManager.GetString("AvgLoss", resourceCulture); }
        }


        internal static string ConLossHigherHdr {
            get { return ResourceManager.GetString("ConLossHigherHdr", resourceCulture); }
        }

        internal static string CteeExampleFmt {
            get { return ResourceManager.GetString("CteeExampleFmt", resourceCulture); }
        }

        internal static string CteeNameANSI {
            get { return ResourceManager.GetString("CteeNameANSI", resourceCulture); }
        }

        internal static string CteeNameATM {
            get { return ResourceManager.GetString("CteeNameATM", resourceCulture); }
        }

        internal static string CteeNameEN {
            get { return ResourceManager.GetString("CteeNameEN", resourceCulture); }
        }

        internal static string CteeNameGB {
            get { return ResourceManager.GetString("CteeNameGB", resourceCulture); }
        }

        internal static string CteeNameGOST {
            get { return ResourceManager.GetString("CteeNameGOST", resourceCulture); }
        }

        internal static string CteeNameIEEE {
            get { return ResourceManager.GetString("CteeNameIEEE", resourceCulture); }
        }

        internal static string CteeNameISOIEC {
            get { return ResourceManager.GetString("CteeNameISOIEC", resourceCulture); }
        }

        internal static string CteeNameJIS {
            get { return ResourceManager.GetString("CteeNameJIS", resourceCulture); }
        }

        internal static string CteeNamePSM4 {
            get { return ResourceManager.GetString("CteeNamePSM4", resourceCulture); }
        }

        internal static string CteeNameTIA {
            get { return ResourceManager.GetString("CteeNameTIA", resourceCulture); }
        }

        internal static string Custom {
            get { return ResourceManager.GetString("Custom", resourceCulture); }
        }

        internal static string CustomPassFailThresh {
            get { return ResourceManager.GetString("CustomPassFailThresh", resourceCulture); }
        }

        internal static string CustomPassFailThreshAbrev {
            get { return ResourceManager.GetString("CustomPassFailThreshAbrev", resourceCulture); }
        }

        internal static string Dash {
            get { return ResourceManager.GetString("Dash", resourceCulture); }
        }

        internal static string DefaultTestCfgName {
            get { return ResourceManager.GetString("DefaultTestCfgName", resourceCulture); }
        }

        internal static string DorlerexOneCord {
            get { return ResourceManager.GetString("DorlerexOneCord", resourceCulture); }
        }

        internal static string Dot {
            get { return ResourceManager.GetString("Dot", resourceCulture); }
        }

        internal static string DynLossBudget {
            get { return ResourceManager.GetString("DynLossBudget", resourceCulture); }
        }

        internal static string Fail {
            get { return ResourceManager.GetString("Fail", resourceCulture); }
        }

        internal static string FailedUnidirLossDiag1 {
            get { return ResourceManager.GetString("FailedUnidirLossDiag1", resourceCulture); }
        }

        internal static string FailedUnidirLossDiag2 {
            get { return ResourceManager.GetString("FailedUnidirLossDiag2", resourceCulture); }
        }

        internal static string FailedUnidirLossDiagHdr {
            get { return ResourceManager.GetString("FailedUnidirLossDiagHdr", resourceCulture); }
        }

        internal static string FixedLinkLossThresh {
            get { return ResourceManager.GetString("FixedLinkLossThresh", resourceCulture); }
        }

        internal static string HighLossOnRefOrTcVerifDiagHdr {
            get { return ResourceManager.GetString("HighLossOnRefOrTcVerifDiagHdr", resourceCulture); }
        }

        internal static string IdWithSuffix {
            get { return ResourceManager.GetString("IdWithSuffix", resourceCulture); }
        }

        internal static string InsertionLoss {
            get { return ResourceManager.GetString("InsertionLoss", resourceCulture); }
        }

        internal static string InspectCleanTestCords {
            get { return ResourceManager.GetString("InspectCleanTestCords", resourceCulture); }
        }

        internal static string InspectExcessBend {
            get { return ResourceManager.GetString("InspectExcessBend", resourceCulture); }
        }

        internal static string InvalidFiberTypeDiag1 {
            get { return ResourceManager.GetString("InvalidFiberTypeDiag1", resourceCulture); }
        }

        internal static string InvalidFiberTypeDiag2 {
            get { return ResourceManager.GetString("InvalidFiberTypeDiag2", resourceCulture); }
        }

        internal static string InvalidFiberTypeDiagHdr {
            get { return ResourceManager.GetString("InvalidFiberTypeDiagHdr", resourceCulture); }
        }

        internal static string Length {
            get { return ResourceManager.GetString("Length", resourceCulture); }
        }

        internal static string ListBullet {
            get { return ResourceManager.GetString("ListBullet", resourceCulture); }
        }

        internal static string Loopback {
            get { return ResourceManager.GetString("Loopback", resourceCulture); }
        }

        internal static string Loss {
            get { return ResourceManager.GetString("Loss", resourceCulture); }
        }

        internal static string MacrobendDiagHdr {
            get { return ResourceManager.GetString("MacrobendDiagHdr", resourceCulture); }
        }

        internal static string Main {
            get { return ResourceManager.GetString("Main", resourceCulture); }
        }

        internal static string MainUnitCloserToCO {
            get { return ResourceManager.GetString("MainUnitCloserToCO", resourceCulture); }
        }

        internal static string MainUnitCloserToPr {
            get { return ResourceManager.GetString("MainUnitCloserToPr", resourceCulture); }
        }

        internal static string ManualThresholdsName {
            get { return ResourceManager.GetString("ManualThresholdsName", resourceCulture); }
        }

        internal static string MaybeCalibDueDiag {
            get { return ResourceManager.GetString("MaybeCalibDueDiag", resourceCulture); }
        }

        internal static string MaybeCleanSourcePortDiag {
            get { return ResourceManager.GetString("MaybeCleanSourcePortDiag", resourceCulture); }
        }

        internal static string MaybeDamagedTestCords {
            get { return ResourceManager.GetString("MaybeDamagedTestCords", resourceCulture); }
        }

        internal static string MaybeExcessBendingInRefStep {
            get { return ResourceManager.GetString("MaybeExcessBendingInRefStep", resourceCulture); }
        }

        internal static string MaybeNewRef {
            get { return ResourceManager.GetString("MaybeNewRef", resourceCulture); }
        }

        internal static string MaybeReplaceTestCords {
            get { return ResourceManager.GetString("MaybeReplaceTestCords", resourceCulture); }
        }

        internal static string MaybeWrongTestCordsDiag {
            get { return ResourceManager.GetString("MaybeWrongTestCordsDiag", resourceCulture); }
        }

        internal static string MeterHdr {
            get { return ResourceManager.GetString("MeterHdr", resourceCulture); }
        }

        internal static string MeterHdrNoWvl {
            get { return ResourceManager.GetString("MeterHdrNoWvl", resourceCulture); }
        }

        internal static string MissingAcqWvlForStdDiag1 {
            get { return ResourceManager.GetString("MissingAcqWvlForStdDiag1", resourceCulture); }
        }

        internal static string MissingAcqWvlForStdDiag2 {
            get { return ResourceManager.GetString("MissingAcqWvlForStdDiag2", resourceCulture); }
        }

        internal static string MissingAcqWvlForStdDiagHdr {
            get { return ResourceManager.GetString("MissingAcqWvlForStdDiagHdr", resourceCulture); }
        }

        internal static string MissingBidirWvlDiag1 {
            get { return ResourceManager.GetString("MissingBidirWvlDiag1", resourceCulture); }
        }

        internal static string MissingCustomThreshDiag1 {
            get { return ResourceManager.GetString("MissingCustomThreshDiag1", resourceCulture); }
        }

        internal static string MissingCustomThreshDiag2 {
            get { return ResourceManager.GetString("MissingCustomThreshDiag2", resourceCulture); }
        }

        internal static string MissingCustomThreshDiagHdr {
            get { return ResourceManager.GetString("MissingCustomThreshDiagHdr", resourceCulture); }
        }

        internal static string MissingRemoteWvlDiag1 {
            get { return ResourceManager.GetString("MissingRemoteWvlDiag1", resourceCulture); }
        }

        internal static string MissingStdDiag {
            get { return ResourceManager.GetString("MissingStdDiag", resourceCulture); }
        }

        internal static string MissingStdDiagHdr {
            get { return ResourceManager.GetString("MissingStdDiagHdr", resourceCulture); }
        }

        internal static string MissingWvlOnRemoteDiagHdr {
            get { return ResourceManager.GetString("MissingWvlOnRemoteDiagHdr", resourceCulture); }
        }



        internal static string NbConnections {
            get { return ResourceManager.GetString("NbConnections", resourceCulture); }
        }

        internal static string NbSplices {
            get { return ResourceManager.GetString("NbSplices", resourceCulture); }
        }

        internal static string NegLenDiag1 {
            get { return ResourceManager.GetString("NegLenDiag1", resourceCulture); }
        }

        internal static string NegLenDiag2 {
            get { return ResourceManager.GetString("NegLenDiag2", resourceCulture); }
        }

        internal static string NegLenDiag3 {
            get { return ResourceManager.GetString("NegLenDiag3", resourceCulture); }
        }

        internal static string NegLenDiag4 {
            get { return ResourceManager.GetString("NegLenDiag4", resourceCulture); }
        }

        internal static string NegLenDiagHdr {
            get { return ResourceManager.GetString("NegLenDiagHdr", resourceCulture); }
        }

        internal static string NegLossDiagHdr {
            get { return ResourceManager.GetString("NegLossDiagHdr", resourceCulture); }
        }

        internal static string NegLossOnRefOrTcVerifDiagHdr {
            get { return ResourceManager.GetString("NegLossOnRefOrTcVerifDiagHdr", resourceCulture); }
        }

        internal static string NegLossWithRefGradeDiag1 {
            get { return ResourceManager.GetString("NegLossWithRefGradeDiag1", resourceCulture); }
        }

        internal static string NegLossWithStdGradeDiag1 {
            get { return ResourceManager.GetString("NegLossWithStdGradeDiag1", resourceCulture); }
        }

        internal static string NegLossWithoutTcVerifDiag1 {
            get { return ResourceManager.GetString("NegLossWithoutTcVerifDiag1", resourceCulture); }
        }

        internal static string NegLossWithoutTcVerifDiag5 {
            get { return ResourceManager.GetString("NegLossWithoutTcVerifDiag5", resourceCulture); }
        }

        internal static string NegativeValue {
            get { return ResourceManager.GetString("NegativeValue", resourceCulture); }
        }

        internal static string NewRefToAvoidInvalidResultsDiag {
            get { return ResourceManager.GetString("NewRefToAvoidInvalidResultsDiag", resourceCulture); }
        }

        internal static string NoReference {
            get { return ResourceManager.GetString("NoReference", resourceCulture); }
        }

        internal static string NotActive {
            get { return ResourceManager.GetString("NotActive", resourceCulture); }
        }

        internal static string OM1Desc {
            get { return ResourceManager.GetString("OM1Desc", resourceCulture); }
        }

        internal static string OM2Desc {
            get { return ResourceManager.GetString("OM2Desc", resourceCulture); }
        }

        internal static string OM3Desc {
            get { return ResourceManager.GetString("OM3Desc", resourceCulture); }
        }

        internal static string OM4Desc {
            get { return ResourceManager.GetString("OM4Desc", resourceCulture); }
        }

        internal static string OM5Desc {
            get { return ResourceManager.GetString("OM5Desc", resourceCulture); }
        }

        internal static string ORL {
            get { return ResourceManager.GetString("ORL", resourceCulture); }
        }

        internal static string ORLReference {
            get { return ResourceManager.GetString("ORLReference", resourceCulture); }
        }

        internal static string OS1Desc {
            get { return ResourceManager.GetString("OS1Desc", resourceCulture); }
        }

        internal static string OS2Desc {
            get { return ResourceManager.GetString("OS2Desc", resourceCulture); }
        }

        internal static string OneCord {
            get { return ResourceManager.GetString("OneCord", resourceCulture); }
        }

        internal static string OneSplice {
            get { return ResourceManager.GetString("OneSplice", resourceCulture); }
        }

        internal static string OrlHigherThanSensDiag3 {
            get { return ResourceManager.GetString("OrlHigherThanSensDiag3", resourceCulture); }
        }

        internal static string OrlHigherThanSensDiagHdr {
            get { return ResourceManager.GetString("OrlHigherThanSensDiagHdr", resourceCulture); }
        }

        internal static string OrlLoopback {
            get { return ResourceManager.GetString("OrlLoopback", resourceCulture); }
        }

        internal static string OrlSensitivity {
            get { return ResourceManager.GetString("OrlSensitivity", resourceCulture); }
        }

        internal static string Others {
            get { return ResourceManager.GetString("Others", resourceCulture); }
        }

        internal static string OthersGroupCteeKeys {
            get { return ResourceManager.GetString("OthersGroupCteeKeys", resourceCulture); }
        }

        internal static string Pass {
            get { return ResourceManager.GetString("Pass", resourceCulture); }
        }

        internal static string Power {
            get { return ResourceManager.GetString("Power", resourceCulture); }
        }


        internal static string RefGrade {
            get { return ResourceManager.GetString("RefGrade", resourceCulture); }
        }

        internal static string Reference {
            get { return ResourceManager.GetString("Reference", resourceCulture); }
        }

        internal static string ReferenceLoss {
            get { return ResourceManager.GetString("ReferenceLoss", resourceCulture); }
        }

        internal static string Remote {
            get { return ResourceManager.GetString("Remote", resourceCulture); }
        }

        internal static string SourcePowerHigherHdr {
            get { return ResourceManager.GetString("SourcePowerHigherHdr", resourceCulture); }
        }

        internal static string SourcePowerLowerHdr {
            get { return ResourceManager.GetString("SourcePowerLowerHdr", resourceCulture); }
        }

        internal static string Space {
            get { return ResourceManager.GetString("Space", resourceCulture); }
        }

        internal static string StdGrade {
            get { return ResourceManager.GetString("StdGrade", resourceCulture); }
        }

        internal static string SummaryListSepar {
            get { return ResourceManager.GetString("SummaryListSepar", resourceCulture); }
        }

        internal static string TcVerif {
            get { return ResourceManager.GetString("TcVerif", resourceCulture); }
        }

        internal static string ThreeCords {
            get { return ResourceManager.GetString("ThreeCords", resourceCulture); }
        }

        internal static string TryUseSameModel {
            get { return ResourceManager.GetString("TryUseSameModel", resourceCulture); }
        }

        internal static string TwoCords {
            get { return ResourceManager.GetString("TwoCords", resourceCulture); }
        }

        internal static string Underscore {
            get { return ResourceManager.GetString("Underscore", resourceCulture); }
        }

        internal static string Unspecified {
            get { return ResourceManager.GetString("Unspecified", resourceCulture); }
        }

        internal static string UseOtdrForMacrobend {
            get { return ResourceManager.GetString("UseOtdrForMacrobend", resourceCulture); }
        }

        internal static string WorstLoss {
            get { return ResourceManager.GetString("WorstLoss", resourceCulture); }
        }
    }
}
