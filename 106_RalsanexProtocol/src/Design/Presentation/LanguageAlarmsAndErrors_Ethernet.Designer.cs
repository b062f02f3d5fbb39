namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

    /// <summary>
    ///   Provides localized table containing application alarms and errors.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::Ralsanex.Protocol.Design.Presentation.StringTableAttribute("AlarmsAndErrors.Ethernet")]
    public class LanguageAlarmsAndErrors_Ethernet
    {

        public static readonly string ID = @"AlarmsAndErrors.Ethernet";

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageAlarmsAndErrors_Ethernet()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Datacom.Language.LanguageAlarmsAndErrors.Ethern" +
                            "et", typeof(LanguageAlarmsAndErrors_Ethernet).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }


        /// <summary>
        ///   Looks up a localized string similar to AIS(L).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AisL
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AisL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AIS(P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AisP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AisP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Ais.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmAis
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmAis", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Delay factor.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmDelayFactor
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmDelayFactor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Frequency.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmFrequency
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmFrequency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Loc.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmLoc
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmLoc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Lof.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmLof
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmLof", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Los.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmLos
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmLos", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Lss.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmLss
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmLss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm Media Loss Rate.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmMediaLossRate
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmMediaLossRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm No Traffic.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmNoTraffic
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmNoTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm PAT Error.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmPatError2
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmPatError2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm PCR Jitter.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmPcrJitter
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmPcrJitter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm PID Error Audio.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmPidErrorAudio
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmPidErrorAudio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm PID Error Video.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmPidErrorVideo
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmPidErrorVideo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm PMT Error.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmPmtError2
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmPmtError2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alarm TS Sync Loss.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AlarmTsSyncLoss
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AlarmTsSyncLoss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alignment.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Alignment
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Alignment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AverageThroughput ThresholdMax.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AverageThroughput_ThresholdMax
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AverageThroughput ThresholdMax", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AverageThroughput ThresholdMin.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_AverageThroughput_ThresholdMin
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.AverageThroughput ThresholdMin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B1.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_B1
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.B1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B2.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_B2
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.B2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to B3.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_B3
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.B3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bad FCS.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_BadFcs
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.BadFcs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ber.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Ber
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Ber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Block.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Block
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Block", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Block Err.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_BlockErr
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.BlockErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collision.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Collision
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Collision", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERDI (P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErdiP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErdiP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERDI-P CD.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErdiPcd
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErdiPcd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERDI-P PD.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErdiPpd
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErdiPpd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERDI-P SD.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErdiPsd
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErdiPsd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Error
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bit Error.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErrorBitError
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErrorBitError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Continuity Count.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErrorContinuityCount
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErrorContinuityCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mismatch 0.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErrorMismatch0
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErrorMismatch0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mismatch 1.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErrorMismatch1
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErrorMismatch1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sync Byte.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ErrorSyncByte
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ErrorSyncByte", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exc Coll.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ExcColl
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ExcColl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Excessive Collision.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ExcessiveCollision
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ExcessiveCollision", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fail.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Fail
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Fail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to False carrier.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_FalseCarrier
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.FalseCarrier", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fault.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Fault
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Fault", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frame Loss.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_FrameLoss
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.FrameLoss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Idle.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Idle
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Idle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IP checksum.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_IpChecksum
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.IpChecksum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jabber.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Jabber
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Jabber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jab/Giant.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_JabberGiant
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.JabberGiant", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jitter.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Jitter
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Jitter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Late Coll.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LateColl
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LateColl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Late Collision.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LateCollision
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LateCollision", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Latency.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Latency
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Latency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LCD (P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LcdP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LcdP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link Down.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LinkDown
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LinkDown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local fault.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LocalFault
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LocalFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LOF.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Lof
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Lof", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LOP (P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_LopP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.LopP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Out of seq.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_OutOfSequence
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.OutOfSequence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oversize.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Oversize
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Oversize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pass.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Pass
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Pass", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Pending
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Pending", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PLM (P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_PlmP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.PlmP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power Failure.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_PowerFailure
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.PowerFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RDI(L).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_RdiL
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.RdiL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RDI(P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_RdiP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.RdiP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REI(L).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ReiL
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ReiL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REI(P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ReiP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ReiP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote fault.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_RemoteFault
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.RemoteFault", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Runt.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Runt
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Runt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sdt.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Sdt
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Sdt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SEF/LOS.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Sef
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Sef", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Service Fail.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ServiceFail
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ServiceFail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start Event.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_StartEvent
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.StartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop Event.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_StopEvent
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.StopEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subtest 1 Start Event.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Subtest1StartEvent
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Subtest1StartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subtest 2 Start Event.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Subtest2StartEvent
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Subtest2StartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subtest 2 Stop Event.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Subtest2StopEvent
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Subtest2StopEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Symbol.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Symbol
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Symbol", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TCP checksum.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_TcpChecksum
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.TcpChecksum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Throughput.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Throughput
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Throughput", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Throughput.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ThroughputAverage
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ThroughputAverage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Throughput Max.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ThroughputMax
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ThroughputMax", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Throughput Min.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_ThroughputMin
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.ThroughputMin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UDP checksum.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_UdpChecksum
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.UdpChecksum", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undersize.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_Undersize
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.Undersize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UNEQ(P).
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_UneqP
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.UneqP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WIS Link Down.
        /// </summary>
        public static string AlarmsAndErrors_Ethernet_WisLinkDown
        {
            get
            {
                return ResourceManager.GetString("AlarmsAndErrors.Ethernet.WisLinkDown", resourceCulture);
            }
        }
    }
}
