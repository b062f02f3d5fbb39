using System;
using System.Collections.Generic;


namespace Ralsanex.Protocol.Instrument.TFPatternTypes
{
   /// <summary>
   /// Enumeration of supported application types on the receiver.
   /// </summary>
   public enum RxApplicationType : int
   {
      /// <summary>
      /// Each value has an explicit number, so the integer form is fixed. Add new application types
      /// with new numbers and do not reorder existing ones. Invalid is 5 here, so a new type placed
      /// after it needs 6 or higher.
      /// </summary>
      Main = 0,
      Auxiliary = 1,
      Lane = 2,
      MainTelecom = 3,
      MainDatacom = 4,
      Invalid = 5
   }

   /// <summary>
   /// Enumeration of Pattern Generator IDs
   /// </summary>
   public enum PatternID : int
   {
      /// <summary>
      /// Numbers run from 0 to 24 with no gaps and follow the declaration order. A pattern kept as
      /// an int maps back through these values, so inserting an entry in the middle would shift
      /// every later ID.
      /// </summary>
      Pattern2e6 = 0
     ,Pattern2e7 = 1
     ,Pattern2e9 = 2
     ,Pattern2e11 = 3
     ,Pattern2e15 = 4
     ,Pattern2e20 = 5
     ,Pattern2e23 = 6
     ,Pattern2e31 = 7
     ,PatternQrss = 8
     ,Pattern1100 = 9
     ,Pattern1010 = 10
     ,Pattern1111 = 11
     ,Pattern0000 = 12
     ,Pattern1in8 = 13
     ,Pattern1in16 = 14
     ,Pattern3in24 = 15
     ,PatternUser = 16
     ,PatternT1Daly = 17
     ,PatternOctet55 = 18
     ,PatternCrpat = 19
     ,PatternCspat = 20
     ,PatternCjtpat = 21
     ,PatternShortCrtpat = 22
     ,PatternLongCrtpat = 23
     ,PatternNullClient = 24
   }

   /// <summary>
   /// Enumeration of Alarm Types.
   /// </summary>
   public enum PatternAlarmType : int
   {
      /// <summary>
      /// Lss and NoTraffic have the same names and numbers as the first two PatternThreshold
      /// values. Keep the two enums in step if either one changes.
      /// </summary>
      Lss = 0
     ,NoTraffic = 1
   }

   /// <summary>
   /// Enumeration of Error Types for analysis.
   /// </summary>
   public enum PatternErrorType : int
   {
      /// <summary>
      /// These are the keys for the Errors map in IDbPatternStatisticRx and the choices for the
      /// injection error selectors.
      /// </summary>
      BitError = 0
     ,BitMismatch0 = 1
     ,BitMismatch1 = 2
   }

   /// <summary>
   /// Enumeration of Pattern Thresholds.
   /// </summary>
   public enum PatternThreshold : int
   {
      /// <summary>
      /// The first two values match PatternAlarmType by name and number. Bit has no alarm
      /// counterpart.
      /// </summary>
      Lss = 0
     ,NoTraffic = 1
     ,Bit = 2
   }

   /// <summary>
   /// Enumeration of SDT Alarm Types.
   /// </summary>
   public enum SdtAlarmType : int
   {
      /// <summary>
      /// This is the only key used by the Alarms map in DbSdtStatisticRx. A new alarm type adds a
      /// key to that map.
      /// </summary>
      ServiceDisruption = 0
   }

   /// <summary>
   /// Enumeration of SDT Measurement Mode Types.
   /// </summary>
   public enum SdtMeasurementMode : int
   {
      /// <summary>
      /// The default value of a field of this type is NoDefect, because it is 0.
      /// </summary>
      NoDefect = 0
     ,NoTraffic = 1
   }

   /// <summary>
   /// Enumeration of SDT layer Types.
   /// </summary>
   public enum SdtLayerType : int
   {
      /// <summary>
      /// None is 0, so an unset layer field reads as None. Values run from 0 to 90 with no gaps,
      /// and new layers should take numbers above 90.
      /// </summary>
      None = 0
     ,Electrical = 1
     ,Optical = 2
     ,Rs = 3
     ,Ms = 4
     ,Hop = 5
     ,Lop = 6
     ,Tu3 = 7
     ,Ds0 = 8
     ,Ds1 = 9
     ,Ds2 = 10
     ,Ds3 = 11
     ,E0 = 12
     ,E1 = 13
     ,E2 = 14
     ,E3 = 15
     ,E4 = 16
     ,Gfp = 17
     ,Vcat = 18
     ,Pattern = 19
     ,Wis = 20
     ,Pcs = 21
     ,Mac = 22
     ,HopTcm = 23
     ,LopTcm = 24
     ,Tu3Tcm = 25
     ,Otu3 = 26
     ,Otu2 = 27
     ,Otu1 = 28
     ,Otu2e = 29
     ,Otu1e = 30
     ,Otu = 31
     ,Odu3 = 32
     ,Odu2 = 33
     ,Odu1 = 34
     ,Odu2e = 35
     ,Odu1e = 36
     ,Odu = 37
     ,Odu3Tcm1 = 38
     ,Odu2Tcm1 = 39
     ,Odu1Tcm1 = 40
     ,Odu2eTcm1 = 41
     ,Odu1eTcm1 = 42
     ,OduTcm1 = 43
     ,Odu3Tcm2 = 44
     ,Odu2Tcm2 = 45
     ,Odu1Tcm2 = 46
     ,Odu2eTcm2 = 47
     ,Odu1eTcm2 = 48
     ,OduTcm2 = 49
     ,Odu3Tcm3 = 50
     ,Odu2Tcm3 = 51
     ,Odu1Tcm3 = 52
     ,Odu2eTcm3 = 53
     ,Odu1eTcm3 = 54
     ,OduTcm3 = 55
     ,Odu3Tcm4 = 56
     ,Odu2Tcm4 = 57
     ,Odu1Tcm4 = 58
     ,Odu2eTcm4 = 59
     ,Odu1eTcm4 = 60
     ,OduTcm4 = 61
     ,Odu3Tcm5 = 62
     ,Odu2Tcm5 = 63
     ,Odu1Tcm5 = 64
     ,Odu2eTcm5 = 65
     ,Odu1eTcm5 = 66
     ,OduTcm5 = 67
     ,Odu3Tcm6 = 68
     ,Odu2Tcm6 = 69
     ,Odu1Tcm6 = 70
     ,Odu2eTcm6 = 71
     ,Odu1eTcm6 = 72
     ,OduTcm6 = 73
     ,Opu3 = 74
     ,Opu2 = 75
     ,Opu1 = 76
     ,Opu2e = 77
     ,Opu1e = 78
     ,Opu = 79
     ,Fec = 80
     ,Otu2f = 81
     ,Otu1f = 82
     ,Odu2f = 83
     ,Odu1f = 84
     ,Opu2f = 85
     ,Opu1f = 86
     ,Odu0 = 87
     ,Opu0 = 88
     ,OduFlex = 89
     ,OpuFlex = 90
   }

   /// <summary>
   /// Enumeration of RTD Modes
   /// </summary>
   public enum RtdMode : int
   {
      /// <summary>
      /// The default value of a field of this type is Single, because it is 0.
      /// </summary>
      Single = 0
     ,Continuous = 1
   }

   /// <summary>
   /// Enumeration of RTD States
   /// </summary>
   public enum RtdState : int
   {
      /// <summary>
      /// Values are not in declaration order: NotReady is 4 while Running and Cancelled take 2 and
      /// 3. Callers and stored data use these numbers, so keep each value bound to its name and
      /// give new states unused numbers rather than renumbering.
      /// </summary>
      CalibFailed = 0
     ,Ready = 1
     ,NotReady = 4
     ,Running = 2
     ,Cancelled = 3
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Bit Error Rate Statistic.
   /// </summary>
   [Serializable()]
   public class DbSdtStatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.DbBaseStatistic, IDbSdtStatisticRx
   {			
      /// <summary>
      /// Default constructor
      /// </summary>
      public DbSdtStatisticRx() : base()
      {
         // Every member is created here, so no getter of a newly built object ever returns null. A
         // member added to the class needs a matching line here.
         m_alarms = new Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbDataContainer<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtAlarmType, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer>();
         // Shortest, longest and last disruption times use the valid-range wrapper. Average, total
         // and count use plain DbData. Each type must match the one declared on IDbSdtStatisticRx,
         // because the explicit getters return these same fields.
         m_shortestDisruptionTime = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong>();
         m_longestDisruptionTime = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong>();
         m_lastDisruptionTime = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong>();
         m_averageDisruptionTime = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong>();
         m_totalDisruptionTime = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong>();
         m_totalDisruptionCount = new  Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong>();
      }

      /// <inheritdoc/>
      public System.Collections.Generic.Dictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtAlarmType, Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer>> Alarms
      {
         // This returns the mutable container itself. Code that changes entries through it changes
         // this statistic object.
         get
         {
            return m_alarms;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> ShortestDisruptionTime
      {
         // The public getter and the explicit interface getter return the same field instance, so
         // both views always see the same value.
         get
         {
            return m_shortestDisruptionTime;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> LongestDisruptionTime
      {
         get
         {
            return m_longestDisruptionTime;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> LastDisruptionTime
      {
         get
         {
            return m_lastDisruptionTime;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> AverageDisruptionTime
      {
         get
         {
            return m_averageDisruptionTime;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> TotalDisruptionTime
      {
         get
         {
            return m_totalDisruptionTime;
         }
      }

      /// <inheritdoc/>
      public Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> TotalDisruptionCount
      {
         get
         {
            return m_totalDisruptionCount;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtAlarmType, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> > IDbSdtStatisticRx.Alarms
      {
         get
         {
            // Interface callers get the result of AsReadOnly, not the container, so they cannot
            // add or remove alarm entries through IDbSdtStatisticRx.
            return m_alarms.AsReadOnly();
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> IDbSdtStatisticRx.ShortestDisruptionTime
      {
         get
         {
            return m_shortestDisruptionTime;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> IDbSdtStatisticRx.LongestDisruptionTime
      {
         get
         {
            return m_longestDisruptionTime;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> IDbSdtStatisticRx.LastDisruptionTime
      {
         get
         {
            return m_lastDisruptionTime;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> IDbSdtStatisticRx.AverageDisruptionTime
      {
         get
         {
            return m_averageDisruptionTime;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> IDbSdtStatisticRx.TotalDisruptionTime
      {
         get
         {
            return m_totalDisruptionTime;
         }
      }

      /// <summary>
      /// IDbSdtStatisticRx intentional interface implementation
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> IDbSdtStatisticRx.TotalDisruptionCount
      {
         get
         {
            return m_totalDisruptionCount;
         }
      }
      
      /// <summary>
      /// Data members
      /// </summary>
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbDataContainer<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtAlarmType, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> m_alarms;
      /// <summary>
      /// These fields are assigned only in the constructor. The getters return them directly and
      /// never allocate.
      /// </summary>
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> m_shortestDisruptionTime;
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> m_longestDisruptionTime;
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidRange<ulong> m_lastDisruptionTime;
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> m_averageDisruptionTime;
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> m_totalDisruptionTime;
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<ulong> m_totalDisruptionCount;
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database Threshold Injection.
   /// </summary>
   [Serializable()]
   public class DbSdtThresholdInjection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.DbBaseThresholdInjection, IDbSdtThresholdInjection
   {
      /// <summary>
      /// Default constructor
      /// </summary>
      public DbSdtThresholdInjection() : base()
      {
         // The thresholds map is created empty here. Its keys are SdtThreshold values, and the map
         // is filled elsewhere.
         m_thresholds = new Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbDataContainer<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IThresholdContainer>();
      }

      /// <inheritdoc/>
      public System.Collections.Generic.Dictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdContainer>> Thresholds
      {
         // This returns the mutable map. Only the explicit IDbSdtThresholdInjection getter wraps
         // it with AsReadOnly.
         get
         {
            return m_thresholds;
         }
      }

      /// <summary>
      /// IDbSdtThresholdInjection intentional interface implementation
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IThresholdContainer> > IDbSdtThresholdInjection.Thresholds
      {
         get
         {
            // Interface callers get the result of AsReadOnly rather than the container itself,
            // which keeps the keys fixed for them.
            return m_thresholds.AsReadOnly();
         }
      }

      /// <summary>
      /// Data members
      /// </summary>
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbDataContainer<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IThresholdContainer> m_thresholds;
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Threshold Statistic.
   /// </summary>
   [Serializable()]
   public class DbSdtThresholdStatistic : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.DbBaseThresholdStatistic, IDbSdtThresholdStatistic
   {			
      /// <summary>
      /// Default constructor
      /// </summary>
      public DbSdtThresholdStatistic() : base()
      {
         // This uses DictionaryDbData, not the container type, because ThresholdCrossingIndication
         // is used directly and has no separate interface type to expose.
         m_alarms = new Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbData<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication>();
      }

      /// <inheritdoc/>
      public System.Collections.Generic.Dictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication>> Alarms
      {
         get
         {
            // This returns the mutable map. The explicit IDbSdtThresholdStatistic getter wraps the
            // same instance with AsReadOnly.
            return m_alarms;
         }
      }

      /// <summary>
      /// IDbSdtThresholdStatistic intentional interface implementation
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication> > IDbSdtThresholdStatistic.Alarms
      {
         get
         {
            // This read-only view has the same key type as the public Alarms property, so entries
            // seen through either property are the same entries.
            return m_alarms.AsReadOnly();
         }
      }
      
      /// <summary>
      /// Data members
      /// </summary>
      private Ralsanex.Protocol.Instrument.DatabaseTypes.DictionaryDbData<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication> m_alarms;
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Pattern Configuration Coupled.
   /// </summary>
   public interface IDbPatternConfigurationCoupled : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject
   {
      /// <summary>
      /// Defines the Pattern used for analysis.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternID> Pattern { get; }

      /// <summary>
      /// Indicates that the Pattern is inverted.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> InvertedPatternStatus { get; }

      /// <summary>
      /// User Pattern value.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> CurrentUserPatternValue { get; }

      /// <summary>
      /// Coupled status.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> CoupledStatus { get; }

      /// <summary>
      /// Select the square wave length.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<byte> SquareWaveLength { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database Pattern Configuration Coupled.
   /// </summary>
   public interface IDbPatternConfigurationCoupledCtrl : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController
   {
      /// <summary>
      /// Set the pattern used for analysis.
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternID Pattern { set; }

      /// <summary>
      /// Set the Pattern inversion to Enable or Normal.
      /// </summary>
      bool InvertedPatternStatus { set; }

      /// <summary>
      /// Set the user pattern value.
      /// </summary>
      uint CurrentUserPatternValue { set; }

      /// <summary>
      /// Set the coupled status.
      /// </summary>
      bool CoupledStatus { set; }

      /// <summary>
      /// Set the square wave length.
      /// </summary>
      byte SquareWaveLength { set; }
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Pattern Configuration Rx.
   /// </summary>
   public interface IDbPatternConfigurationRx : IDbPatternConfigurationCoupled
   {
      /// <summary>
      /// Indicates that live traffic receive is enabled.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> ReceiveLiveStatus { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database Pattern Configuration Rx.
   /// </summary>
   public interface IDbPatternConfigurationRxCtrl : IDbPatternConfigurationCoupledCtrl
   {
      /// <summary>
      /// Enable or disable the live traffic receive.
      /// </summary>
      bool ReceiveLiveStatus { set; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database Pattern Injection.
   /// </summary>
   public interface IDbPatternInjection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjection
   {
      /// <summary>
      /// Defines the alarm to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternAlarmType> AlarmType { get; }

      /// <summary>
      /// Defines the alarm burst to inject. 
      /// </summary> 
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternAlarmType> AlarmBurstType { get; }

      /// <summary>
      /// Defines the manual error to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType> ManualErrorType { get; }

      /// <summary>
      /// Defines the automated error to inject. 
      /// </summary> 
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType> AutomatedErrorType { get; }

      /// <summary>
      /// Defines the error burst to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType> ErrorBurstType { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database Pattern Injection.
   /// </summary>
   public interface IDbPatternInjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjectionCtrl
   {
      /// <summary>
      /// Select the alarm to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternAlarmType AlarmType { set; }

      /// <summary>
      /// Select the alarm burst to inject. 
      /// </summary> 
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternAlarmType AlarmBurstType { set; }

      /// <summary>
      /// Select the manual error to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType ManualErrorType { set; }

      /// <summary>
      /// Select the automated error to inject. 
      /// </summary> 
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType AutomatedErrorType { set; }

      /// <summary>
      /// Select the error burst to inject. 
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType ErrorBurstType { set; }
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Pattern Configuration Lane Controller.
   /// </summary>
   public interface IDbPatternLaneControllerConfiguration : IDbPatternConfigurationCoupled
   {
      /// <summary>
      /// Apply all status.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> ApplyToAllStatus { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database Pattern Configuration Lane Controller.
   /// </summary>
   public interface IDbPatternLaneControllerConfigurationCtrl : IDbPatternConfigurationCoupledCtrl
   {
      /// <summary>
      /// Set the apply all status.
      /// </summary>
      bool ApplyToAllStatus { set; }
   }

   /// <summary>
   /// The Interface to the Receiver Database Pattern Detection Statistic.
   /// </summary>
   public interface IDbPatternSignalAutoDetectStatisticRx : Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes.IDbSignalAutoDetectStatisticRx
   {
      /// <summary>
      /// Defines the live traffic status.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> AutoDetectedPatternLiveTrafficStatus { get; }

      /// <summary>
      /// Defines the decoded pattern.
      /// </summary> 
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternID> AutoDetectedPatternId { get; }

      /// <summary>
      /// Defines the pattern inverted/normal status.
      /// </summary> 
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> AutoDetectedPatternInvertedStatus { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database Pattern Statistic.
   /// </summary>
   public interface IDbPatternStatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic
   {
      /// <summary>
      /// Type map of Pattern Alarms. A valid Pattern Alarm has a true is-valid-flag.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternAlarmType, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> > Alarms { get; }

      /// <summary>
      /// Type map of Pattern Errors. A valid Pattern Error has a true is-valid-flag.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternErrorType, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IErrorContainer> > Errors { get; }

      /// <summary>
      /// Valid info flag. Shall be ignored/discarded/reset when results are not valid
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<bool> IsInfoValid { get; }
   }

   /// <summary>
   /// The serializable interface to the Receiver Database Threshold Injection.
   /// </summary>
   public interface IDbPatternThresholdInjection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdInjection
   {
      /// <summary>
      /// Map of all available threshold and their respective instances.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IThresholdContainer> > Thresholds { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database Threshold Injection.
   /// </summary>
   public interface IDbPatternThresholdInjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdInjectionCtrl
   {
      /// <summary>
      /// Select the active threshold unit.
      /// </summary>
      void SetActiveThresholdUnit(Ralsanex.Protocol.Instrument.TFPatternTypes.PatternThreshold thresholdId, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdUnit thresholdUnitId);

      /// <summary>
      /// Set the threshold value on the active threshold unit.
      /// </summary>
      void SetThresholdValueOnActiveUnit(Ralsanex.Protocol.Instrument.TFPatternTypes.PatternThreshold thresholdId, double thresholdValue);
   }

   /// <summary>
   /// The interface to the Receiver Database Threshold Statistic.
   /// </summary>
   public interface IDbPatternThresholdStatistic : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdStatistic
   {
         /// <summary>
         /// Type map of Threshold Crossing Indication. A valid Threshold has a true is-valid-flag.
         /// </summary>
         System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.PatternThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication> > Alarms { get; }
      
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database RTD Injection.
   /// </summary>
   public interface IDbRtdInjection : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject
   {
      /// <summary>
      /// The current operation result reset statistic. This is an asynchronous operation and should be queried periodically until it returns not busy state.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ResetStatisticOperation { get; }

      /// <summary>
      /// Defines the RTD Mode.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.RtdMode> Mode { get; }

      /// <summary>
      /// Indicates that the RTD Injection is enabled.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> InjectionStatus { get; }
   }

   /// <summary>
   /// The Interface to the Receiver Database RTD injection.
   /// </summary>
   public interface IDbRtdInjectionCtrl : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController
   {
      /// <summary>
      /// Select the RTD Mode.
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.RtdMode Mode { set; }

      /// <summary>
      /// Enable or disable the RTD Injection.
      /// </summary>
      bool InjectionStatus { set; }

      /// <summary>
      /// Reset the RTD Statistic.
      /// </summary>
      void ResetStatistic();
   }

   /// <summary>
   /// The serializable Interface to the Receiver RTD Database Statistic.
   /// </summary>
   public interface IDbRtdStatisticRx : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject
   {
      /// <summary>
      /// Defines the last cycle delay in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<double> LastDelay { get; }

      /// <summary>
      /// Defines the min delay.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<double> MinimumDelay { get; }

      /// <summary>
      /// Defines the max delay.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<double> MaximumDelay { get; }

      /// <summary>
      /// Defines the Average delay.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<double> AverageDelay { get; }

      /// <summary>
      /// Defines the total of successful cycle.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> SuccessfulCount { get; }

      /// <summary>
      /// Defines the total of failed cycle.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> FailedCount { get; }

      /// <summary>
      /// Defines the Resolution in nanoseconds.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<double> Resolution { get; }

      /// <summary>
      /// Indicates the RTD state.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.TFPatternTypes.RtdState> CurrentState { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Configuration.
   /// </summary>
   public interface IDbSdtConfigurationRx : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject
   {
      /// <summary>
      /// Defines the test period in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> TestPeriod { get; }

      /// <summary>
      /// Defines the duration in millisecond considered as no defect period.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> NoDefectTime { get; }

      /// <summary>
      /// Defines the duration in millisecond considered as no traffic period.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<uint> NoTrafficTime { get; }

      /// <summary>
      /// Defines the SDT measurement mode.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtMeasurementMode> MeasurementMode { get; }

      /// <summary>
      /// Defines the SDT Layer.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtLayerType> Layer { get; }

      /// <summary>
      /// Defines the SDT Trigger.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidList<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtTriggerType> Trigger { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database SDT Configuration.
   /// </summary>
   public interface IDbSdtConfigurationRxCtrl : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController
   {
      /// <summary>
      /// Set the test period in millisecond.
      /// </summary>
      uint TestPeriod { set; }

      /// <summary>
      /// Set the duration in millisecond considered as no defect period.
      /// </summary>
      uint NoDefectTime { set; }

      /// <summary>
      /// Set the duration in millisecond considered as no traffic period.
      /// </summary>
      uint NoTrafficTime { set; }

      /// <summary>
      /// Select the SDT measurement mode.
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.SdtMeasurementMode MeasurementMode { set; }

      /// <summary>
      /// Select the SDT layer.
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.SdtLayerType Layer { set; }

      /// <summary>
      /// Select the SDT Trigger.
      /// </summary>
      Ralsanex.Protocol.Instrument.TFPatternTypes.SdtTriggerType Trigger { set; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Injection.
   /// </summary>
   public interface IDbSdtInjectionRx : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject
   {
      /// <summary>
      /// Indicate that the SDT is activated.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<bool> MeasurementStatus { get; }
   }

   /// <summary>
   /// The controller interface to the Receiver Database SDT Injection.
   /// </summary>
   public interface IDbSdtInjectionRxCtrl : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController
   {
      /// <summary>
      /// Enable or disable the SDT.
      /// </summary>
      bool MeasurementStatus { set; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Statistic.
   /// </summary>
   public interface IDbSdtStatisticRx : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseStatistic
   {
      /// <summary>
      /// Type map of SDT Alarms. A valid SDT Alarm has a true is-valid-flag.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtAlarmType, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> > Alarms { get; }

      /// <summary>
      /// Defines the shortest detected disruption time in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> ShortestDisruptionTime { get; }

      /// <summary>
      /// Defines the longest detected disruption time in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> LongestDisruptionTime { get; }

      /// <summary>
      /// Defines the last detected disruption time in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbDataValidRange<ulong> LastDisruptionTime { get; }

      /// <summary>
      /// Defines the average disruption time in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> AverageDisruptionTime { get; }

      /// <summary>
      /// Defines the total disruption time in millisecond.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> TotalDisruptionTime { get; }

      /// <summary>
      /// Defines the total disruption times.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<ulong> TotalDisruptionCount { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Threshold Injection.
   /// </summary>
   public interface IDbSdtThresholdInjection : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdInjection
   {
      /// <summary>
      /// Map of all available threshold and their respective instances.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IThresholdContainer> > Thresholds { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Threshold Injection.
   /// </summary>
   public interface IDbSdtThresholdInjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdInjectionCtrl
   {
      /// <summary>
      /// Select the active threshold unit.
      /// </summary>
      void SetActiveThresholdUnit(Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold thresholdId, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdUnit thresholdUnitId);

      /// <summary>
      /// Set the threshold value on the active threshold unit.
      /// </summary>
      void SetThresholdValueOnActiveUnit(Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold thresholdId, double thresholdValue);
   }

   /// <summary>
   /// The serializable Interface to the Receiver Database SDT Threshold Statistic.
   /// </summary>
   public interface IDbSdtThresholdStatistic : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseThresholdStatistic
   {
      /// <summary>
      /// Type map of SDT Alarms. A valid SDT Alarm has a true is-valid-flag.
      /// </summary>
      System.Collections.Generic.IDictionary<Ralsanex.Protocol.Instrument.TFPatternTypes.SdtThreshold, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ThresholdCrossingIndication> > Alarms { get; }
   }

   /// <summary>
   /// Access to the RTD Test Analyze.
   /// </summary>
   public interface IRtd
   {
      /// <summary>
      /// RTD Test Analyze.
      /// </summary>
      ITARtd TARtd { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Test Analyze RTD.
   /// </summary>
   public interface ITARtd : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// %RTD Statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID StatisticID { get; }

      /// <summary>
      /// %RTD Injection.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID InjectionID { get; }

      /// <summary>
      /// Controller for %RTD Injection.
      /// </summary>
      IDbRtdInjectionCtrl InjectionOperation { get; }
   }

   /// <summary>
   /// The serializable Interface to the Receiver Test Analyze SDT.
   /// </summary>
   public interface ITASdt : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// ID of the SDT configuration.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID { get; }

      /// <summary>
      /// ID of the SDT statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID StatisticID { get; }

      /// <summary>
      /// ID of the SDT injection.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID InjectionID { get; }

      /// <summary>
      /// ID of the SDT Threshold Group Injection.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ThresholdInjectionID { get; }

      /// <summary>
      /// ID of the SDT Threshold Group Statistic.
      /// </summary>
      Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ThresholdStatisticID { get; }

      /// <summary>
      /// Controller for the configuration of the SDT.
      /// </summary>
      IDbSdtConfigurationRxCtrl ConfigurationOperation { get; }

      /// <summary>
      /// Controller for the injection of the SDT.
      /// </summary>
      IDbSdtInjectionRxCtrl InjectionOperation { get; }

      /// <summary>
      /// Controller for the SDT Threshold Injection. 
      /// </summary>
      IDbSdtThresholdInjectionCtrl SdtThresholdInjectionOperation { get; }
   }

   /// <summary>
   /// Top instrument interfaces for Receiver Pattern to Browse the test analysis.
   /// </summary>
   public interface ITFPatternBrowserRx : ITFPatternBaseBrowser, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
   {
      /// <summary>
      /// Receiver Pattern Test Analyze.
      /// </summary>
      ITAPatternRx TA { get; }

      /// <summary>
      /// Receiver Pattern Test Analyze based on the lane index. Lane index start at 1.
      /// </summary>
      ITAPatternRx Lane(int laneNumber);

      /// <summary>
      /// Receiver Pattern Test Analyze list.
      /// </summary>
      System.Collections.Generic.IList<ITAPatternRx> Lanes { get; }

      /// <summary>
      /// Pattern Lane Controller Test Analyze.
      /// </summary>
      ITAPatternLaneControllerRx PatternLaneController { get; }

      /// <summary>
      /// RTD Test Analyze.
      /// </summary>
      ITARtd Rtd { get; }

      /// <summary>
      /// Receiver Test Analyze SDT.
      /// </summary>
      ITASdt Sdt { get; }
   }
}
