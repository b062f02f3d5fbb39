using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
   {
   public class DbTelecomPassFailVerdictSettingsCtrl : DbModelObjectController< IDbTelecomPassFailVerdictSettingsDependenciesProvider, IDbTelecomPassFailVerdictSettings, DbTelecomPassFailVerdictSettings >, IDbTelecomPassFailVerdictSettingsProcessor
      {
      public DbTelecomPassFailVerdictSettingsCtrl( IModelDistributionManagerFactory modelDistributionManager, IDbObjectID dbObjectID, IDbObjectBinaryFormatter< DbTelecomPassFailVerdictSettings > binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager ) :
         base( modelDistributionManager, dbObjectID, binaryFormatter, persistencyDescription, clientDbManager )
         {
         }

      #region Keeping track of the dependency model objects instance

      /// <summary>
      /// Holds the provider from connect to disconnect. The setters use it to reach the injection
      /// controllers.
      /// </summary>
      private IDbTelecomPassFailVerdictSettingsDependenciesProvider ModelProvider { get; set; }

      protected sealed override void OnApplicationConnectModels( IDbTelecomPassFailVerdictSettingsDependenciesProvider modelProvider )
         {
         Guard.ThrowIfParamNull( modelProvider, "modelProvider" );

         ModelProvider = modelProvider;

         // Both handlers receive deliveries in serial order. The two handlers share the cached
         // flags and m_latestActivePassVerdict, so they rely on not running at the same time.
         ModelDistributionOrder.Add( Distribution.Of( modelProvider.ExpertModeInjectionID ).To( ExpertModeInjectionReceivedHandler ).At( DeliveryRate.Instant ) );
         ModelDistributionOrder.Add( Distribution.Of( modelProvider.PatternThresholdInjectionID ).To( PatternThresholdInjectionReceivedHandler ).At( DeliveryRate.Instant ) );
         }

      protected sealed override void OnApplicationDisconnectModels()
         {
         ModelProvider = null;
         }

      /// <summary>
      /// Both verdicts start in the Unavailable state until the first expert mode injection supplies the
      /// analyzer status state. The available lists set which options the user interface offers.
      /// </summary>
      protected override void InitializeModelToDefault()
         {
         // Fill available list for use in UiController
         Model.BitErrorPassFailVerdict.AvailableList.Add( BitErrorPassFailVerdict.Count );
         Model.BitErrorPassFailVerdict.AvailableList.Add( BitErrorPassFailVerdict.Disabled );
         Model.BitErrorPassFailVerdict.AvailableList.Add( BitErrorPassFailVerdict.Rate );

         // Set BitErrorPassFailVerdict state to DUMMY.
         // It will be set with state from analyzers expert mode injection when it is received.
         Model.BitErrorPassFailVerdict.State = DataState.Unavailable;

         // Fill available list for use in UiController
         Model.SdtPassFailVerdict.AvailableList.Add( SdtPassFailVerdict.Enabled );
         Model.SdtPassFailVerdict.AvailableList.Add( SdtPassFailVerdict.Disabled );

         // Set SdtPassFailVerdict state to DUMMY.
         // It will be set with state from analyzers expert mode injection when it is received.
         Model.SdtPassFailVerdict.State = DataState.Unavailable;

         // As expert mode injection and pattern threshold injection is already received when loading,
         // we can set state too when there is data to read
         Model.State = ObjectState.Editable;
         }

      /// <summary>
      /// Caches the analyzer, pattern and SDT flags read by the setters and by the threshold
      /// handler, then derives both verdicts from them. Data that is not an expert mode injection
      /// is ignored.
      /// </summary>
      private void ExpertModeInjectionReceivedHandler( IModelID modelID, IDbObject dataModel )
         {
         IDbExpertModeInjection expertModeInjection = dataModel as IDbExpertModeInjection;
         if( expertModeInjection != null )
            {
            m_analyzerStatusEnabled = expertModeInjection.AnalyzerStatus.Value;
            m_patternEnabled = expertModeInjection.BaseCriteriaStatusMap[ Criteria.Pattern ].Value;
            m_sdtEnabled = expertModeInjection.BaseCriteriaStatusMap[ Criteria.Sdt ].Value;

            // Update ber state according to analyzer status and pattern status
            Model.BitErrorPassFailVerdict.State = expertModeInjection.AnalyzerStatus.State;
            // A disabled pattern criterion always shows Disabled; otherwise the last unit seen in
            // the pattern threshold injection is restored. Before any threshold injection arrives,
            // this is the enum's default value.
            Model.BitErrorPassFailVerdict.Value = ( m_patternEnabled ? m_latestActivePassVerdict : BitErrorPassFailVerdict.Disabled );
            
            // Update sdt state according to analyzer status and criteria status
            Model.SdtPassFailVerdict.State = expertModeInjection.AnalyzerStatus.State;
            Model.SdtPassFailVerdict.Value = ( m_sdtEnabled ? SdtPassFailVerdict.Enabled : SdtPassFailVerdict.Disabled );

            if( ! m_skipUiRefresh )
               {
               RaiseObjectChanged();
               }
            }
         }

      /// <summary>
      /// Records which unit is active for the error alarm threshold. Data that is not a pattern
      /// threshold injection is ignored.
      /// </summary>
      private void PatternThresholdInjectionReceivedHandler( IModelID modelID, IDbObject dataModel )
         {
         IDbPatternThresholdInjection patternThresholdInj = dataModel as IDbPatternThresholdInjection;
         if( patternThresholdInj != null )
            {
             var threshold = patternThresholdInj.Thresholds[ PatternThreshold.Bit ].Value;
            switch( threshold.ActiveUnit )
               {
               case Instrument.FrameworkTypes.Database.ThresholdUnit.Rate:
                  m_latestActivePassVerdict = BitErrorPassFailVerdict.Rate;
                  break;

               case Instrument.FrameworkTypes.Database.ThresholdUnit.Count:
                  m_latestActivePassVerdict = BitErrorPassFailVerdict.Count;
                  break;

               // Any unit other than Rate or Count maps to Disabled, so an unrecognized unit is
               // never shown as an active verdict.
               default:
                  m_latestActivePassVerdict = BitErrorPassFailVerdict.Disabled;
                  break;
               }

            // Update BitErrorPassFailVerdict value according to pattern criteria status
            // while analyzer status is ignored since it should not be included in update
            // when apply button is pressed.
            if( m_patternEnabled )
               {
               // Only the value is updated here; the state stays as the expert mode handler last
               // set it. When the pattern criterion is off, the unit is still remembered in
               // m_latestActivePassVerdict for when it is turned back on.
               Model.BitErrorPassFailVerdict.Value = m_latestActivePassVerdict;
               }

            if( ! m_skipUiRefresh )
               {
               RaiseObjectChanged();
               }
            }
         }

      #region IDbTelecomPassFailVerdictSettings

      public BitErrorPassFailVerdict BitErrorPassFailVerdict
         {
         set
            {
            // Suppresses the injection handlers' own RaiseObjectChanged while the setter pushes
            // several changes into the expert mode and threshold injections, so the user interface
            // is refreshed once, at the end, instead of once per change.
            m_skipUiRefresh = true;

            // ModelProvider is set only while models are connected; it is null after disconnect,
            // so this setter must only be called in between.
            IDbExpertModeInjectionCtrl expertModeInjection = ModelProvider.ExpertModeInjection;

            if( value == BitErrorPassFailVerdict.Disabled )
               {
               expertModeInjection.SetCriteriaStatus( Criteria.Pattern, false );

               // Cannot disable analyzer status if any other verdict is enabled.
               if( Model.SdtPassFailVerdict.Value == SdtPassFailVerdict.Disabled && m_analyzerStatusEnabled )
                  {
                  // This will cause application to pick primary thresholds from all referenced instruments
                  expertModeInjection.AnalyzerStatus = false;
                  }
               }
            else
               {
               // Enabling the verdict case

               // Must enable analyzer status in order to enable pass fail verdict
               if( ! m_analyzerStatusEnabled )
                  {
                  expertModeInjection.AnalyzerStatus = true;
                  }

               if( ! m_patternEnabled )
                  {
                  expertModeInjection.SetCriteriaStatus( Criteria.Pattern, true );
                  }

               // Every non-Disabled value other than Rate falls through to Count, so only Count
               // and Rate ever reach the threshold injection.
               if( value == BitErrorPassFailVerdict.Rate )
                  {
                  ModelProvider.PatternThresholdInjection.SetActiveThresholdUnit( PatternThreshold.Bit, Instrument.FrameworkTypes.Database.ThresholdUnit.Rate );

                  // Test instrument needs reference pattern settings when enabled, set ber pass fail verdict to rate.
                  // Ignoring the fact that for test instrument the value will be set only for TB1 when more than one test instrument is used.
                  // As long as both test instruments TBs are connected trough reference instrument, it will benefit from it.
                  if( ModelProvider.PatternThresholdInjection2 != null )
                     {
                     ModelProvider.PatternThresholdInjection2.SetActiveThresholdUnit( PatternThreshold.Bit, Instrument.FrameworkTypes.Database.ThresholdUnit.Rate );
                     }

                  }
               else
                  {
                  ModelProvider.PatternThresholdInjection.SetActiveThresholdUnit( PatternThreshold.Bit, Instrument.FrameworkTypes.Database.ThresholdUnit.Count );

                  // Test instrument needs reference pattern settings when enabled, set ber pass fail verdict to count.
                  // Ignoring the fact that for test instrument the value will be set only for TB1 when more than one test instrument is used.
                  // As long as both test instruments TBs are connected trough reference instrument, it will benefit from it.
                  if( ModelProvider.PatternThresholdInjection2 != null )
                     {
                     ModelProvider.PatternThresholdInjection2.SetActiveThresholdUnit( PatternThreshold.Bit, Instrument.FrameworkTypes.Database.ThresholdUnit.Count );
                     }

                  }
               }

            // The flag must be cleared before the final refresh; if it stayed set, later injection
            // updates would never refresh the user interface.
            m_skipUiRefresh = false;
            RaiseObjectChanged();
            }
         }

      public SdtPassFailVerdict SdtPassFailVerdict
         {
         set
            {
            m_skipUiRefresh = true;

            IDbExpertModeInjectionCtrl expertModeInjection = ModelProvider.ExpertModeInjection;

            if( value == SdtPassFailVerdict.Disabled )
               {
               expertModeInjection.SetCriteriaStatus( Criteria.Sdt, false );

               // Cannot disable analyzer status if any other verdict is enabled.
               if( Model.BitErrorPassFailVerdict.Value == BitErrorPassFailVerdict.Disabled && m_analyzerStatusEnabled )
                  {
                  // This will cause application to pick primary thresholds from all referenced instruments
                  expertModeInjection.AnalyzerStatus = false;
                  }
               }
            else
               {
               // Enabling the verdict case

               // Must enable analyzer status in order to enable pass fail verdict
               if( ! m_analyzerStatusEnabled )
                  {
                  expertModeInjection.AnalyzerStatus = true;
                  }

               if( ! m_sdtEnabled )
                  {
                  expertModeInjection.SetCriteriaStatus( Criteria.Sdt, true );
                  }
               }

            m_skipUiRefresh = false;
            RaiseObjectChanged();
            }
         }

      #endregion IDbTelecomPassFailVerdictSettings

      #endregion Keeping track of the dependency model objects instance

      #region Member variables

      private bool m_skipUiRefresh;
      private BitErrorPassFailVerdict m_latestActivePassVerdict;

      /// <summary>
      /// These mirror the last received expert mode injection. They stay false until the first one
      /// arrives.
      /// </summary>
      private bool m_analyzerStatusEnabled;
      private bool m_patternEnabled;
      private bool m_sdtEnabled;
      
      #endregion Member variables
      }
   }
