using System;

namespace Ralsanex.Protocol.Wis.Instrument
{
    /// <summary>
    /// Object id for the wan interface subsystem
    /// </summary>
    public class MemberIdsWis
    {
        #region WIS module

        /// <summary>
        /// PLM UNEQ monitoring status.
        /// </summary>
        public const string PlmUneqMonitoringStatus = "PlmUneqMonitoringStatus";

        /// <summary>
        /// Link Status
        /// </summary>
        public const string LinkStatus = "LinkStatus";

        /// <summary>
        /// Section trace id for B1 alarms
        /// </summary>
        public const string B1 = "B1";

        /// <summary>
        /// Section trace id for B2 alarms
        /// </summary>
        public const string B2 = "B2";

        /// <summary>
        /// Section trace id for B3 alarms
        /// </summary>
        public const string B3 = "B3";

        /// <summary>
        /// Line trace id for ReiL alarm
        /// </summary>
        public const string ReiL = "ReiL";

        /// <summary>
        /// Path trace id for ReiP errors
        /// </summary>
        public const string ReiP = "ReiP";

        /// <summary>
        /// LinkDown alrm id
        /// </summary>
        public const string LinkDown = "WisLinkDown";

        /// <summary>
        /// Section trace id for Sef alarms
        /// </summary>
        public const string Sef = "Sef";

        /// <summary>
        /// Line trace id for Lof alarms
        /// </summary>
        public const string Lof = "Lof";

        /// <summary>
        /// Line trace id for AisL alarms
        /// </summary>
        public const string AisL = "AisL";

        /// <summary>
        /// Line trace id for RdiL alarms
        /// </summary>
        public const string RdiL = "RdiL";

        /// <summary>
        /// Path trace id for LcdP alarms
        /// </summary>
        public const string LcdP = "LcdP";

        /// <summary>
        /// Path trace id for PlmP alarms
        /// </summary>
        public const string PlmP = "PlmP";

        /// <summary>
        /// Path trace id for AisP alarms
        /// </summary>
        public const string AisP = "AisP";

        /// <summary>
        /// Path trace id for LopP alarms
        /// </summary>
        public const string LopP = "LopP";

        /// <summary>
        /// Path trace id for RdiP alarms
        /// </summary>
        public const string RdiP = "RdiP";

        /// <summary>
        /// Path trace id for UneqP alarms
        /// </summary>
        public const string UneqP = "UneqP";

        /// <summary>
        /// Id of the erdi performance monitoring
        /// </summary>
        public const string ErdiPpd = "ErdiPpd";

        /// <summary>
        /// Id of the erdi performance monitoring
        /// </summary>
        public const string ErdiPcd = "ErdiPcd";

        /// <summary>
        /// Id of the erdi performance monitoring
        /// </summary>
        public const string ErdiPsd = "ErdiPsd";

        /// <summary>
        /// Id of the erdi performance monitoring
        /// </summary>
        public const string ErdiP = "ErdiP";

        /// <summary>
        /// Transmitted J0 trace.
        /// </summary>
        public const string J0Trace = "J0Trace";

        /// <summary>
        /// Transmitted J1 trace.
        /// </summary>
        public const string J1Trace = "J1Trace";

        #region SONET/SDH Overhead Ids

        /// <summary>
        /// OH byte id -- A1
        /// </summary>
        public const string OhByteA1 = "OhByteA1";

        /// <summary>
        /// OH byte id -- A2
        /// </summary>
        public const string OhByteA2 = "OhByteA2";

        /// <summary>
        /// OH byte id -- B1
        /// </summary>
        public const string OhByteB1 = "OhByteB1";

        /// <summary>
        /// OH byte id -- D1
        /// </summary>
        public const string OhByteD1 = "OhByteD1";

        /// <summary>
        /// OH byte id -- D2
        /// </summary>
        public const string OhByteD2 = "OhByteD2";

        /// <summary>
        /// OH byte id -- D3
        /// </summary>
        public const string OhByteD3 = "OhByteD3";

        /// <summary>
        /// OH byte id -- E1
        /// </summary>
        public const string OhByteE1 = "OhByteE1";

        /// <summary>
        /// OH byte id -- F1
        /// </summary>
        public const string OhByteF1 = "OhByteF1";

        /// <summary>
        /// OH byte id -- J0
        /// </summary>
        public const string OhByteJ0 = "OhByteJ0";

        /// <summary>
        /// OH byte id -- B3
        /// </summary>
        public const string OhByteB3 = "OhByteB3";

        /// <summary>
        /// OH byte id -- C2
        /// </summary>
        public const string OhByteC2 = "OhByteC2";

        /// <summary>
        /// OH byte id -- F2
        /// </summary>
        public const string OhByteF2 = "OhByteF2";

        /// <summary>
        /// OH byte id -- G1
        /// </summary>
        public const string OhByteG1 = "OhByteG1";

        /// <summary>
        /// OH byte id -- H4
        /// </summary>
        public const string OhByteH4 = "OhByteH4";

        /// <summary>
        /// OH byte id -- J1
        /// </summary>
        public const string OhByteJ1 = "OhByteJ1";

        /// <summary>
        /// OH byte id -- Z3
        /// </summary>
        public const string OhByteZ3 = "OhByteZ3";

        /// <summary>
        /// OH byte id -- Z4
        /// </summary>
        public const string OhByteZ4 = "OhByteZ4";

        /// <summary>
        /// OH byte id -- N1
        /// </summary>
        public const string OhByteN1 = "OhByteN1";

        /// <summary>
        /// OH byte id -- B2
        /// </summary>
        public const string OhByteB2 = "OhByteB2";

        /// <summary>
        /// OH byte id -- D4
        /// </summary>
        public const string OhByteD4 = "OhByteD4";

        /// <summary>
        /// OH byte id -- D5
        /// </summary>
        public const string OhByteD5 = "OhByteD5";

        /// <summary>
        /// OH byte id -- D6
        /// </summary>
        public const string OhByteD6 = "OhByteD6";

        /// <summary>
        /// OH byte id -- D7
        /// </summary>
        public const string OhByteD7 = "OhByteD7";

        /// <summary>
        /// OH byte id -- D8
        /// </summary>
        public const string OhByteD8 = "OhByteD8";

        /// <summary>
        /// OH byte id -- D9
        /// </summary>
        public const string OhByteD9 = "OhByteD9";

        /// <summary>
        /// OH byte id -- D10
        /// </summary>
        public const string OhByteD10 = "OhByteD10";

        /// <summary>
        /// OH byte id -- D11
        /// </summary>
        public const string OhByteD11 = "OhByteD11";

        /// <summary>
        /// OH byte id -- D12
        /// </summary>
        public const string OhByteD12 = "OhByteD12";

        /// <summary>
        /// OH byte id -- E2
        /// </summary>
        public const string OhByteE2 = "OhByteE2";

        /// <summary>
        /// OH byte id -- H1
        /// </summary>
        public const string OhByteH1 = "OhByteH1";

        /// <summary>
        /// OH byte id -- H2
        /// </summary>
        public const string OhByteH2 = "OhByteH2";

        /// <summary>
        /// OH byte id -- H3
        /// </summary>
        public const string OhByteH3 = "OhByteH3";

        /// <summary>
        /// OH byte id -- K1
        /// </summary>
        public const string OhByteK1 = "OhByteK1";

        /// <summary>
        /// OH byte id -- K2
        /// </summary>
        public const string OhByteK2 = "OhByteK2";

        /// <summary>
        /// OH byte id -- M1
        /// </summary>
        public const string OhByteM1 = "OhByteM1";

        /// <summary>
        /// OH byte id -- S1
        /// </summary>
        public const string OhByteS1 = "OhByteS1";
        #endregion

        /// <summary>
        /// PathSignalLabel
        /// </summary>
        public const string PathSignalLabel = "PathSignalLabel";

        #endregion
    }
}
