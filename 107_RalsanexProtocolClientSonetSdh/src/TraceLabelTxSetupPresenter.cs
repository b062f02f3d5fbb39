/*
 * Presents the transmit-side trace, label and TCM APID settings of a SONET/SDH setup screen. It
 * binds view controls to item presenters, subscribes to database models, and writes user edits
 * back through the model provider's operation objects. Model handlers cache the current format,
 * trace text and data state, set the format and padding of the translators, and push values into
 * the presenters. Presenter callbacks compare user input with the cached encoded text and write
 * only when it differs. The setup and TCM configuration models drive EvaluateModelConnections,
 * which adds or removes the LOP and TCM subscriptions and sets control visibility.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
   #region TraceLabelTxSetupPresenter Class

   /// <summary>
   /// Sealed presenter on DbModelApplicationViewPresenter. The base supplies
   /// ViewItemPresenterFactory and ModelDistributionOrder, and the overrides below are its hooks
   /// for creating presenters, connecting the view, subscribing to models and releasing presenters.
   /// </summary>
   internal sealed class TraceLabelTxSetupPresenter : DbModelApplicationViewPresenter
   {
      #region Fields

      /// <summary>
      /// Typed view. The base receives the same object, but only this field exposes the TX-specific
      /// controls, caption items and SetupLopAndTcmControls.
      /// </summary>
      private readonly ITraceLabelTxSetupView m_setupView;          // we keep a copy of the setup view for LOP and TCM controls manipulation later on
      /// <summary>
      /// Source of the model IDs used for subscriptions, and of the ...Operation control objects
      /// that every user edit is written through.
      /// </summary>
      private readonly ITraceLabelTxSetupModelProvider m_setupModelProvider; // we keep a copy of the setup model provider for LOP and TCM models manipulation later on

      /// <summary>
      /// Each of RS, HOP and LOP has three presenters: a format list, a generated-trace text item
      /// and a padding list. The padding control is linked to the text item through
      /// LinkStateDependantViewItem.
      /// </summary>
      private IDbDataValidListViewItemPresenter<TraceFormat> m_txRsFormatPresenter;
      private IDbDataT50ValueTextViewItemPresenter m_txRsGeneratedPresenter;
      private IDbDataValidListViewItemPresenter<T50Padding> m_txRsPaddingPresenter;

      private IDbDataValidListViewItemPresenter<TraceFormat> m_txHopFormatPresenter;
      private IDbDataT50ValueTextViewItemPresenter m_txHopGeneratedPresenter;
      private IDbDataValidListViewItemPresenter<T50Padding> m_txHopPaddingPresenter;

      private IDbDataValidListViewItemPresenter<TraceFormat> m_txLopFormatPresenter;
      private IDbDataT50ValueTextViewItemPresenter m_txLopGeneratedPresenter;
      private IDbDataValidListViewItemPresenter<T50Padding> m_txLopPaddingPresenter;

      /// <summary>
      /// Label presenters. Only one of m_txLopOhPresenter and m_txTu3LopOhPresenter is created,
      /// chosen by LoTypeTx, and both would bind to the same TxLopOh control.
      /// </summary>
      private IDbDataValidListViewItemPresenter<PathSignalLabel> m_txHopOhPresenter;
      private IDbDataValidListViewItemPresenter<VtSignalLabel> m_txLopOhPresenter;
      private IDbDataValidListViewItemPresenter<PathSignalLabel> m_txTu3LopOhPresenter;

      /// <summary>
      /// Last trace format read from each injection model. It selects the TraceMessages entry, the
      /// padding slot and the format passed to SetTrace or SetTraceMessage. Until a model arrives
      /// it holds the enum's default value.
      /// </summary>
      private TraceFormat m_txRsCurrentTraceFormatValue;
      private TraceFormat m_txHopCurrentTraceFormatValue;
      private TraceFormat m_txLopCurrentTraceFormatValue;

      /// <summary>
      /// TCM text and padding presenters. Their MaxChar is fixed at registration from
      /// SonetSdhApidValueTranslator.MaxChar rather than taken from a trace format.
      /// </summary>
      private IDbDataT50ValueTextViewItemPresenter m_txTcmHopPresenter;
      private IDbDataT50ValueTextViewItemPresenter m_txTcmLopPresenter;
      private IDbDataValidListViewItemPresenter<T50Padding> m_txTcmHopPaddingPresenter;
      private IDbDataValidListViewItemPresenter<T50Padding> m_txTcmLopPaddingPresenter;

      /// <summary>
      /// Latest LOP presence and TCM enable flags from the setup and TCM configuration models.
      /// EvaluateModelConnections compares them with the connected flags below.
      /// </summary>
      private bool m_lopPresent;
      private bool m_hopTcmEnable;
      private bool m_lopTcmEnable;

      /// <summary>
      /// True while the matching model subscriptions are in ModelDistributionOrder. They stop
      /// EvaluateModelConnections from adding or removing the same subscriptions twice across
      /// repeated calls.
      /// </summary>
      private bool m_lopModelsConnected;
      private bool m_tcmModelsConnected;
      private bool m_lopTcmModelsConnected;

      /// <summary>
      /// Supplies SonetSdhModeTx for reference lists and captions, and LoTypeTx, which picks the
      /// Tu3 or non-Tu3 path in every LOP handler and callback.
      /// </summary>
      private ITraceLabelTxLayoutParam m_traceLabelLayoutParam;

      /// <summary>
      /// One translator per section, so each keeps its own TraceFormat and Padding. The same
      /// instance is given to the text presenter and read again by GetStringContainerT50 for the
      /// padding character.
      /// </summary>
      private SonetSdhT50ValueTranslator m_txRsT50ValueTranslator;
      private SonetSdhT50ValueTranslator m_txHopT50ValueTranslator;
      private SonetSdhT50ValueTranslator m_txLopT50ValueTranslator;

      /// <summary>
      /// APID translators for the two TCM text presenters. Only their Padding is changed after
      /// creation.
      /// </summary>
      private SonetSdhApidValueTranslator m_txTcmHopSonetSdhApidValueTranslator;
      private SonetSdhApidValueTranslator m_txTcmLopSonetSdhApidValueTranslator;

      /// <summary>
      /// Cached trace values from the latest injection model. The change callbacks compare user
      /// input with their StringEncoded, and the padding handlers replay them through those
      /// callbacks.
      /// </summary>
      private IStringContainerT50 m_txRsCurrentTrace;
      private IStringContainerT50 m_txHopCurrentTrace;      
      private IStringContainerT50 m_txLopCurrentTrace;

      /// <summary>
      /// Cached APIDs from the latest TCM injection models. They play the same comparison and
      /// replay role as the cached traces.
      /// </summary>
      private IStringContainerT50 m_txTcmHopCurrentApid;
      private IStringContainerT50 m_txTcmLopCurrentApid;

      /// <summary>
      /// Data state and padding settings per section. The state decides whether a padding change
      /// replays the cached value. The settings are kept so that a later injection update can
      /// re-apply them for the new format.
      /// </summary>
      private DataState m_txRsTraceState;
      private IDbTracesLabelsPaddingSettings m_txRsPaddingSettings;
      private DataState m_txHopTraceState;
      private IDbTracesLabelsPaddingSettings m_txHopPaddingSettings;
      private DataState m_txLopTraceState;
      private IDbTracesLabelsPaddingSettings m_txLopPaddingSettings;

      private DataState m_txTcmHopTraceState;
      private IDbTracesLabelsPaddingSettings m_txTcmHopPaddingSettings;
      private DataState m_txTcmLopTraceState;
      private IDbTracesLabelsPaddingSettings m_txTcmLopPaddingSettings;

      #endregion

      #region Constructors

      /// <summary>
      /// Constructor
      /// <para/>
      /// To be able to process TX and RX Application views and models, and managed the fact that LOP TCM_HOP and TCM_LOP may or not be 
      /// present, the View must implement all the controls and all the presenters must be created by the application. At run time, this 
      /// application will set all the relevant controls to the right visibility.
      /// </summary>
      public TraceLabelTxSetupPresenter( ITraceLabelTxSetupView setupView, 
                                         ITraceLabelTxSetupModelProvider setupModelProvider,
                                         IModelDistributionManagerFactory modelDistributionManager, 
                                         IViewItemPresenterFactory viewItemPresenterFactory,
                                         ITraceLabelTxLayoutParam traceLabelLayoutParam )
         : base( setupView, modelDistributionManager, viewItemPresenterFactory )
      {
         // Throws for a null value in the three references this class stores itself. The two
         // factories go to the base constructor without a check here.
         Guard.ThrowIfParamNull( setupView, "setupView" );
         Guard.ThrowIfParamNull( setupModelProvider, "setupModelProvider" );
         Guard.ThrowIfParamNull( traceLabelLayoutParam, "traceLabelLayoutParam" );

         // we exactly know the view type so we can safely keep the reference.
         m_setupView = setupView;
         m_setupModelProvider = setupModelProvider;

         //// we also need to set the rules about the controls depending on the layout param: TRACE LAYOUT TX.
         m_traceLabelLayoutParam = traceLabelLayoutParam;
      }

      #endregion

      #region Overrides

      /// <summary>
      /// Creates every item presenter, wiring each view control to its reference list or translator
      /// and to the callback that writes user changes. Model handlers dereference these fields, so
      /// this must have run before any model is delivered.
      /// </summary>
      protected override void OnRegisterViewItemPresenter()
      {
         //TOS view       
         m_txRsFormatPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
            m_setupView.TxRsFormat,
            new ValidListReferenceTraceFormatTx().ReferenceList,
            OnTxRsFormatSelectionChanged
         );
      
         // A fresh translator is created before its text presenter, because the presenter receives
         // this instance and later changes to its TraceFormat and Padding affect how that
         // presenter converts text.
         m_txRsT50ValueTranslator = new SonetSdhT50ValueTranslator();
         m_txRsGeneratedPresenter = base.ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(
            m_setupView.TxRsGenerated,
            m_txRsT50ValueTranslator,
            OnTxRsGeneratedTraceChanged,

            LanguageResources.EnterTraceMsg
         );
         m_txRsGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxRsPadding);
      
         // Every padding list in this class passes enableValueChangeOnNonSelection as true. The
         // format and label lists use the factory's default.
         m_txRsPaddingPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
            m_setupView.TxRsPadding,
            new ValidListReferencePadding().ReferenceList,
            OnTxRsPaddingSelectionChanged,
            enableValueChangeOnNonSelection:(true)
         );
                

         // HOP
         m_txHopFormatPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
            m_setupView.TxHopFormat,
            new ValidListReferenceTraceFormatTx().ReferenceList,
            OnTxHopFormatSelectionChanged
         );
      
         m_txHopT50ValueTranslator = new SonetSdhT50ValueTranslator();
         m_txHopGeneratedPresenter = base.ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(
            m_setupView.TxHopGenerated,
            m_txHopT50ValueTranslator,
            OnTxHopGeneratedTraceChanged,

            LanguageResources.EnterTraceMsg
         );
         m_txHopGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxHopPadding);
      
         m_txHopPaddingPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
            m_setupView.TxHopPadding,
            new ValidListReferencePadding().ReferenceList,
            OnTxHopPaddingSelectionChanged,
            enableValueChangeOnNonSelection: (true)
         );      
      
      
         // LOP
         m_txLopFormatPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(
            m_setupView.TxLopFormat,
            new ValidListReferenceTraceFormatTx().ReferenceList,
            OnTxLopFormatSelectionChanged
         );
      
         m_txLopT50ValueTranslator = new SonetSdhT50ValueTranslator();
         m_txLopGeneratedPresenter = base.ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IStringContainerT50>(
            m_setupView.TxLopGenerated,
            m_txLopT50ValueTranslator,
            OnTxLopGeneratedTraceChanged,

            LanguageResources.EnterTraceMsg
         );
         m_txLopGeneratedPresenter.LinkStateDependantViewItem(m_setupView.TxLopPadding);
      
         m_txLopPaddingPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
            m_setupView.TxLopPadding,
            new ValidListReferencePadding().ReferenceList,
            OnTxLopPaddingSelectionChanged,
            enableValueChangeOnNonSelection: (true)
         );      



         // HOP OH
         var sonetSdhMode = m_traceLabelLayoutParam.SonetSdhModeTx;

         // The HOP label list is built from the TX mode, so the PathSignalLabel values offered
         // depend on whether the mode is Sonet or Sdh.
         m_txHopOhPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(
            m_setupView.TxHopOh,
            new ValidListReferencePathSignalLabel( sonetSdhMode ).ReferenceList,
            OnTxHopLabelSelectionChanged
         );
      
         //LOP OH
         //The reference list depends on the mode
         if ( m_traceLabelLayoutParam.LoTypeTx != LoType.Tu3 )
         {
            // A non-Tu3 LOP offers VtSignalLabel values and reports through
            // OnTxLopLabelSelectionChanged. Registration happens inside each branch because only
            // the presenter created there exists.
            m_txLopOhPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<VtSignalLabel>(
               m_setupView.TxLopOh,
               new ValidListReferenceVtSignalLabel( sonetSdhMode ).ReferenceList,
               OnTxLopLabelSelectionChanged
            );
         
            RegisterViewItemPresenter( m_txLopOhPresenter );
      
         }
         else
         {         
            // A Tu3 LOP reuses the PathSignalLabel list type of the HOP label on the same TxLopOh
            // control. m_txLopOhPresenter stays null in this case.
            m_txTu3LopOhPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(
               m_setupView.TxLopOh,
               new ValidListReferencePathSignalLabel( sonetSdhMode ).ReferenceList,
               OnTxTu3LopLabelSelectionChanged
            );
         
            RegisterViewItemPresenter( m_txTu3LopOhPresenter );
      
         }
                        

         // TCM HOP
         m_txTcmHopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
         // The TCM text presenter uses the IApidContainer type argument and an APID translator,
         // but its callback receives IStringContainerT50, which OnTxTcmHopChanged converts with
         // GetApidContainer.
         m_txTcmHopPresenter = base.ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(
            m_setupView.TxTcmHop,
            m_txTcmHopSonetSdhApidValueTranslator,
            OnTxTcmHopChanged,

            LanguageResources.EnterApidMsg
         );
         m_txTcmHopPresenter.LinkStateDependantViewItem(m_setupView.TxTcmHopPadding);
      
         m_txTcmHopPaddingPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
            m_setupView.TxTcmHopPadding,
            new ValidListReferencePadding().ReferenceList,
            OnTxTcmHopPaddingSelectionChanged,
            enableValueChangeOnNonSelection: (true)
         );
         // Set once here from the translator's constant. Trace presenters instead get MaxChar from
         // their format each time an injection model arrives.
         m_txTcmHopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;
      
      
         // TCM LOP
         m_txTcmLopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();
         m_txTcmLopPresenter = base.ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter<IApidContainer>(
            m_setupView.TxTcmLop,
            m_txTcmLopSonetSdhApidValueTranslator,
            OnTxTcmLopChanged,

            LanguageResources.EnterApidMsg
         );
         m_txTcmLopPresenter.LinkStateDependantViewItem(m_setupView.TxTcmLopPadding);
      
         m_txTcmLopPaddingPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(
            m_setupView.TxTcmLopPadding,
            new ValidListReferencePadding().ReferenceList,
            OnTxTcmLopPaddingSelectionChanged,
            enableValueChangeOnNonSelection: (true)
         );
         // Same fixed limit as the HOP TCM presenter, because both use
         // SonetSdhApidValueTranslator.
         m_txTcmLopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;



         // Registers the presenters created in every layout. The single LOP label presenter was
         // already registered in its branch above.
         RegisterViewItemPresenter( m_txRsFormatPresenter );
         RegisterViewItemPresenter( m_txRsGeneratedPresenter );
         RegisterViewItemPresenter( m_txRsPaddingPresenter );

         RegisterViewItemPresenter( m_txHopFormatPresenter );
         RegisterViewItemPresenter( m_txHopGeneratedPresenter );
         RegisterViewItemPresenter( m_txHopPaddingPresenter );

         RegisterViewItemPresenter( m_txLopFormatPresenter );
         RegisterViewItemPresenter( m_txLopGeneratedPresenter );
         RegisterViewItemPresenter( m_txLopPaddingPresenter );

         RegisterViewItemPresenter( m_txHopOhPresenter );

         RegisterViewItemPresenter( m_txTcmHopPresenter );
         RegisterViewItemPresenter( m_txTcmLopPresenter );
         RegisterViewItemPresenter( m_txTcmHopPaddingPresenter );
         RegisterViewItemPresenter( m_txTcmLopPaddingPresenter );
      }

      /// <summary>
      /// Only captions are set when the view connects. Control visibility is decided later by
      /// EvaluateModelConnections, once setup and TCM configuration models arrive.
      /// </summary>
      protected override void OnApplicationConnectView()
      {
         SetupStringLabels();
      }

      /// <summary>
      /// Subscribes to the models needed in every layout, each delivered at DeliveryRate.Instant.
      /// LOP and TCM injection and padding models are added later by EvaluateModelConnections,
      /// depending on the flags those first models set.
      /// </summary>
      protected override void OnApplicationConnectModels()
      {
         // T O S configuration
         //HopTcmConfiguration
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopTcmConfigurationTxID )
                                                    .To( HopTcmConfigurationTxReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );
         // The LOP TCM configuration is subscribed only when the provider gives an ID. Without it
         // m_lopTcmEnable stays false, so the LOP TCM models are never connected and their
         // controls stay disabled.
         if ( m_setupModelProvider.LopTcmConfigurationTxID != null )
         {
            //LopTcmConfiguration
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopTcmConfigurationTxID )
                                                    .To( LopTcmConfigurationTxReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );

         }

         //we do not get all the labels (RS, Hop, Lop) at once, but in a priority order (with the same priority)
         //SonetSdhSetup
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.SonetSdhSetupTxID )
                                                    .To( SonetSdhSetupTxReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );
         
         //RsInjectionTX
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.RsInjectionTxID )
                                                    .To( TxRsReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );
         //HopInjectionTx
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopInjectionTxID )
                                                .To( TxHopReceivedHandler )
                                                .At( DeliveryRate.Instant ) );
         //HopOhInjectionTx
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopOhInjectionTxID )
                                                .To( TxHopOhReceivedHandler )
                                                .At( DeliveryRate.Instant ) );
         //RsTraceLabelPaddingSettingsTx
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.RsTraceLabelPaddingSettingsTxID )
                                                   .To( RsTraceLabelPaddingSettingsTxReceivedHandler )
                                                   .At( DeliveryRate.Instant ) );
         //HopTraceLabelPaddingSettingsTx
         base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopTraceLabelPaddingSettingsTxID )
                                                   .To( HopTraceLabelPaddingSettingsTxReceivedHandler )
                                                   .At( DeliveryRate.Instant ) );

      }


      /// <summary>
      /// Needed because we need to detach some model dependant view items that are managed with m_setupView.
      /// </summary>
      protected override void OnApplicationDisconnectView()
      {
         // Drops the item presenter references when the view disconnects. Translators, cached
         // traces, states and connection flags are kept. A model handler or padding replay that
         // ran after this would dereference null until OnRegisterViewItemPresenter creates the
         // presenters again.
         m_txRsFormatPresenter = null;
         m_txRsGeneratedPresenter = null;
         m_txRsPaddingPresenter = null;
      
         m_txHopFormatPresenter = null;
         m_txHopGeneratedPresenter = null;
         m_txHopPaddingPresenter = null;
      
         m_txLopFormatPresenter = null;
         m_txLopGeneratedPresenter = null;
         m_txLopPaddingPresenter = null;
      
         m_txHopOhPresenter = null;      
         m_txLopOhPresenter = null;      
         m_txTu3LopOhPresenter = null;
                  
         m_txTcmHopPresenter = null;
         m_txTcmLopPresenter = null;

         m_txTcmHopPaddingPresenter = null;
         m_txTcmLopPaddingPresenter = null;
      
      }

      #endregion

      #region Event Handling for TX RS Traces

      #region ViewItemPresenters    

      /// <summary>
      /// Only the model is written here. m_txRsCurrentTraceFormatValue, the translator and the view
      /// change when TxRsReceivedHandler next runs with a new RS injection model.
      /// </summary>
      private void OnTxRsFormatSelectionChanged( TraceFormat args )
      {
         var injectionCtrl = m_setupModelProvider.RsInjectionTxOperation;
         injectionCtrl.TraceFormat = args;            
      }

      /// <summary>
      /// Normalises the input with the translator's current padding character, then compares
      /// encoded forms. If the result encodes the same as the cached trace, nothing is written,
      /// which also keeps the padding replay from writing when the new padding leaves the text
      /// unchanged. Otherwise the trace is written for the cached format, so the RS injection model
      /// must have been received first.
      /// </summary>
      private void OnTxRsGeneratedTraceChanged( IStringContainerT50 args )
      {
         // Modification coming for the user
         string currentTraceStringEncoded = m_txRsCurrentTrace.StringEncoded;
         var stringT50 = GetStringContainerT50( args, m_txRsT50ValueTranslator );
         if ( !stringT50.StringEncoded.Equals( currentTraceStringEncoded ) )
         {
            // generated value changed by user
            IDbRsInjectionCtrl injectionCtrl = m_setupModelProvider.RsInjectionTxOperation;
            injectionCtrl.SetTraceMessage( m_txRsCurrentTraceFormatValue, stringT50 );
         }
      // There is no echo from the model to the GUI        
      }

      /// <summary>
      /// Writes the padding into the slot for the cached format: _16Bytes goes to the 16-byte
      /// setter and _64Bytes to the 64-byte setter. Any other format writes nothing, unlike the
      /// receive handler, which shows the 64-byte slot for every non-16-byte format.
      /// </summary>
      private void OnTxRsPaddingSelectionChanged( T50Padding args )
      {
         IDbTracesLabelsPaddingSettingsCtrl paddingCtrl = m_setupModelProvider.RsTraceLabelPaddingSettingsTxOperation;
         switch (m_txRsCurrentTraceFormatValue)
         {
            case TraceFormat._16Bytes:
               paddingCtrl.SetCurrentPaddingFor16Bytes( args );
               break;
            case TraceFormat._64Bytes:
               paddingCtrl.SetCurrentPaddingFor64Bytes( args );
               break;
         }
      }

      #endregion      

      #region Model Received Handlers
      /// <summary>
      /// Caches the settings and shows the slot for the cached format. A null model is ignored, so
      /// a call from TxRsReceivedHandler before any settings have arrived does nothing. Setting the
      /// translator's Padding changes the character GetStringContainerT50 uses for the replay
      /// below.
      /// </summary>
      private void RsTraceLabelPaddingSettingsTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( dataModel != null )
         {
            m_txRsPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
            // Example: with the format _16Bytes, PaddingFor16Bytes is both shown and used by the
            // translator. With _64Bytes, or any other value, PaddingFor64Bytes is used.
            switch( m_txRsCurrentTraceFormatValue )
            {
               case TraceFormat._16Bytes:
                  m_txRsPaddingPresenter.SetDbData( m_txRsPaddingSettings.PaddingFor16Bytes );
                  m_txRsT50ValueTranslator.Padding = m_txRsPaddingSettings.PaddingFor16Bytes.Value;
                  break;
               default:
                  m_txRsPaddingPresenter.SetDbData( m_txRsPaddingSettings.PaddingFor64Bytes );
                  m_txRsT50ValueTranslator.Padding = m_txRsPaddingSettings.PaddingFor64Bytes.Value;
                  break;
            }

            // With a Editable trace, the current trace is pushed back through the change handler so
            // it is re-padded with the new padding character; the handler only writes when the
            // encoded string actually differs.
            if ( m_txRsTraceState == DataState.Editable )
            {
               OnTxRsGeneratedTraceChanged( m_txRsCurrentTrace );
            }
         }
      
      }

      /// <summary>
      /// Caches the format, the current trace and its state, then sets MaxChar and the translator
      /// format before padding is re-applied. The padding display and any replayed trace therefore
      /// use the new format.
      /// </summary>
      private void TxRsReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         //The view is Hop and Lop independent
         IDbRsInjection rsInjection = (IDbRsInjection)dataModel;

         // relevant parameters
         m_txRsCurrentTraceFormatValue = rsInjection.TraceFormat.Value;
      
         // TraceMessages is indexed by the format just read, so the cached trace and state come
         // from the message for that format. The other formats' messages are ignored until the
         // format changes.
         m_txRsCurrentTrace = rsInjection.TraceMessages[m_txRsCurrentTraceFormatValue].Value;
         m_txRsTraceState = rsInjection.TraceMessages[m_txRsCurrentTraceFormatValue].State;
      
         //ONGoing update
         m_txRsGeneratedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar( m_txRsCurrentTraceFormatValue );
      
         // The injection and padding models can arrive in either order. If padding came first, it
         // is re-applied just below with the now-correct format. If injection came first, the
         // cached settings are still null and the call returns at once until the padding handler
         // runs.
         m_txRsT50ValueTranslator.TraceFormat = m_txRsCurrentTraceFormatValue;
      
         //In this case the model Handler can be call with a null dataModel if it has been called by format 
         RsTraceLabelPaddingSettingsTxReceivedHandler( null, m_txRsPaddingSettings );      
         
         // The view is updated only after the caches and translator, so any callback fired from
         // SetDbData sees the new format and trace.
         m_txRsFormatPresenter.SetDbData( rsInjection.TraceFormat );
         m_txRsGeneratedPresenter.SetDbData( rsInjection.TraceMessages[m_txRsCurrentTraceFormatValue] );      
      }      

      #endregion
      #endregion

      #region Event Handling for TX HOP Traces

      #region ViewItemPresenters    

      /// <summary>
      /// As with RS, only the HOP injection model is written. The cached format changes only when
      /// TxHopReceivedHandler runs again.
      /// </summary>
      private void OnTxHopFormatSelectionChanged( TraceFormat args )
      {
         var injectionCtrl = m_setupModelProvider.HopInjectionTxOperation;
         injectionCtrl.TraceFormat = args;      
      }

      /// <summary>
      /// Same compare-then-write rule as the RS callback. The HOP operation takes the trace through
      /// SetTrace with the cached HOP format rather than SetTraceMessage.
      /// </summary>
      private void OnTxHopGeneratedTraceChanged( IStringContainerT50 args )
      {
         // Modification coming for the user
         string currentTraceStringEncoded = m_txHopCurrentTrace.StringEncoded;
         var stringT50 = GetStringContainerT50( args, m_txHopT50ValueTranslator );
         if ( !stringT50.StringEncoded.Equals( currentTraceStringEncoded ) )
         {
            // generated value changed by user
            var injectionCtrl = m_setupModelProvider.HopInjectionTxOperation;
            injectionCtrl.SetTrace( m_txHopCurrentTraceFormatValue, stringT50 );
         }
      // There is no echo from the model to the GUI
      }

      /// <summary>
      /// _16Bytes and _64Bytes select the matching HOP padding setter. Any other cached format
      /// writes nothing.
      /// </summary>
      private void OnTxHopPaddingSelectionChanged( T50Padding args )
      {
         IDbTracesLabelsPaddingSettingsCtrl paddingCtrl = m_setupModelProvider.HopTraceLabelPaddingSettingsTxOperation;
         switch( m_txHopCurrentTraceFormatValue )
         {
            case TraceFormat._16Bytes:
               paddingCtrl.SetCurrentPaddingFor16Bytes( args );
               break;
            case TraceFormat._64Bytes:
               paddingCtrl.SetCurrentPaddingFor64Bytes( args );
               break;
         }
      }

      #endregion

      #region Model Received Handlers
      /// <summary>
      /// Same pattern as the RS padding handler. A null model is ignored, and a format other than
      /// _16Bytes shows and uses PaddingFor64Bytes.
      /// </summary>
      private void HopTraceLabelPaddingSettingsTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( dataModel != null )
         {
            m_txHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
            switch ( m_txHopCurrentTraceFormatValue )
            {
               case TraceFormat._16Bytes:
                  m_txHopPaddingPresenter.SetDbData( m_txHopPaddingSettings.PaddingFor16Bytes );
                  m_txHopT50ValueTranslator.Padding = m_txHopPaddingSettings.PaddingFor16Bytes.Value;
                  break;
               default:
                  m_txHopPaddingPresenter.SetDbData( m_txHopPaddingSettings.PaddingFor64Bytes );
                  m_txHopT50ValueTranslator.Padding = m_txHopPaddingSettings.PaddingFor64Bytes.Value;
                  break;
            }

            // The cached HOP trace is replayed only while its state is Editable. The callback then
            // writes only when re-padding changed its encoded form.
            if (m_txHopTraceState == DataState.Editable )
            {
               OnTxHopGeneratedTraceChanged( m_txHopCurrentTrace );
            }
         }
              
      }

      /// <summary>
      /// HOP injection is read as IDbBasePathInjection. As for RS, the caches and translator are
      /// updated before padding is re-applied and before the presenters receive the model data.
      /// </summary>
      private void TxHopReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbBasePathInjection hopInjection = (IDbBasePathInjection)dataModel;

         // relevant parameters
         m_txHopCurrentTraceFormatValue = hopInjection.TraceFormat.Value;
      
         m_txHopCurrentTrace = hopInjection.TraceMessages[m_txHopCurrentTraceFormatValue].Value;
         m_txHopTraceState = hopInjection.TraceMessages[m_txHopCurrentTraceFormatValue].State;
      
         //ONGoing update
         m_txHopGeneratedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar( m_txHopCurrentTraceFormatValue );
      
         // The translator must know the new format before the padding replay runs, because
         // GetStringContainerT50 builds the container with that translator's padding character.
         m_txHopT50ValueTranslator.TraceFormat = m_txHopCurrentTraceFormatValue;
      
         //In this case the model Handler can be call with a null dataModel if it has been called by format 
         HopTraceLabelPaddingSettingsTxReceivedHandler( null, m_txHopPaddingSettings );      
         
         m_txHopFormatPresenter.SetDbData( hopInjection.TraceFormat );
         m_txHopGeneratedPresenter.SetDbData( hopInjection.TraceMessages[m_txHopCurrentTraceFormatValue] );      
      }

      #endregion
      #endregion

      #region Event Handling for TX LOP Traces

      #region ViewItemPresenters    

      /// <summary>
      /// Routes the format to the Tu3 or the non-Tu3 LOP injection operation by LoTypeTx, which is
      /// read on each call.
      /// </summary>
      private void OnTxLopFormatSelectionChanged( TraceFormat args )
      {
         if ( m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3 )
         {
            var injectionTu3Ctrl = m_setupModelProvider.LopTu3InjectionTxOperation;         
            injectionTu3Ctrl.TraceFormat = args;
         }
         else
         {
            var injectionCtrl = m_setupModelProvider.LopInjectionTxOperation;         
            injectionCtrl.TraceFormat = args;
         }      
      }

      /// <summary>
      /// Same compare-then-write rule as RS and HOP. Tu3 uses SetTrace on the Tu3 operation, and
      /// other LOP types use SetTraceMessage, both with the cached LOP format.
      /// </summary>
      private void OnTxLopGeneratedTraceChanged( IStringContainerT50 args )
      {
         // Modification coming for the user
         string currentTraceStringEncoded = m_txLopCurrentTrace.StringEncoded;
         var stringT50 = GetStringContainerT50( args, m_txLopT50ValueTranslator );
         if ( !stringT50.StringEncoded.Equals( currentTraceStringEncoded ) )
         {            
            if ( m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3 )
            {
               var injectionTu3Ctrl = m_setupModelProvider.LopTu3InjectionTxOperation;      
               injectionTu3Ctrl.SetTrace( m_txLopCurrentTraceFormatValue, stringT50 );

            }
            else
            {
               // generated value changed by user               
               var injectionCtrl = m_setupModelProvider.LopInjectionTxOperation;
               injectionCtrl.SetTraceMessage( m_txLopCurrentTraceFormatValue, stringT50 );
            }
         }
      // There is no echo from the model to the GUI
      }

      /// <summary>
      /// _16Bytes and _64Bytes select the matching LOP padding setter. Any other cached format
      /// writes nothing.
      /// </summary>
      private void OnTxLopPaddingSelectionChanged( T50Padding args )
      {
         IDbTracesLabelsPaddingSettingsCtrl paddingCtrl = m_setupModelProvider.LopTraceLabelPaddingSettingsTxOperation;
         switch ( m_txLopCurrentTraceFormatValue )
         {
            case TraceFormat._16Bytes:
               paddingCtrl.SetCurrentPaddingFor16Bytes( args );
               break;
            case TraceFormat._64Bytes:
               paddingCtrl.SetCurrentPaddingFor64Bytes( args );
               break;
         }
      }

      #endregion

      #region Model Received Handlers
      /// <summary>
      /// Same pattern as the other trace padding handlers. It runs only after
      /// EvaluateModelConnections has subscribed the LOP padding model, or when called from
      /// TxLopReceivedHandler with cached settings.
      /// </summary>
      private void LopTraceLabelPaddingSettingsTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( dataModel != null )
         {
            m_txLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
            switch ( m_txLopCurrentTraceFormatValue )
            {
               case TraceFormat._16Bytes:
                  m_txLopPaddingPresenter.SetDbData( m_txLopPaddingSettings.PaddingFor16Bytes );
                  m_txLopT50ValueTranslator.Padding = m_txLopPaddingSettings.PaddingFor16Bytes.Value;
                  break;
               default:
                  m_txLopPaddingPresenter.SetDbData( m_txLopPaddingSettings.PaddingFor64Bytes );
                  m_txLopT50ValueTranslator.Padding = m_txLopPaddingSettings.PaddingFor64Bytes.Value;
                  break;
            }

            // The cached LOP trace is replayed only while its state is Editable, so read-only
            // traces are never re-sent.
            if ( m_txLopTraceState == DataState.Editable )
            {
               OnTxLopGeneratedTraceChanged( m_txLopCurrentTrace );
            }
         }
            
      }

      /// <summary>
      /// A Tu3 model is read as IDbBasePathInjection and any other LOP type as IDbLpInjection. Both
      /// branches produce the format, the message and the trace, so the rest of the handler is
      /// shared.
      /// </summary>
      private void TxLopReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbDataState traceFormat;
         IDbDataState traceMessage;

         IStringContainerT50 cTrace;
         if ( m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3 ) //TFM Lop
         {
            IDbBasePathInjection tu3Injection = (IDbBasePathInjection)dataModel;   

            // relevant parameters
            m_txLopCurrentTraceFormatValue = tu3Injection.TraceFormat.Value;

            cTrace = tu3Injection.TraceMessages[m_txLopCurrentTraceFormatValue].Value;
            traceMessage = tu3Injection.TraceMessages[m_txLopCurrentTraceFormatValue]; 
            traceFormat = tu3Injection.TraceFormat;
         }
         else
         {
            IDbLpInjection lpInjection = (IDbLpInjection)dataModel;   

            // relevant parameters
            m_txLopCurrentTraceFormatValue = lpInjection.TraceFormat.Value;

            cTrace = lpInjection.TraceMessages[m_txLopCurrentTraceFormatValue].Value;
            traceMessage = lpInjection.TraceMessages[m_txLopCurrentTraceFormatValue]; 
            traceFormat = lpInjection.TraceFormat;
         }

         // our EEs
         m_txLopCurrentTrace = cTrace;
      
         // The state comes from the message for the current format, the same entry whose value
         // became the cached trace.
         m_txLopTraceState = traceMessage.State;
      
         //ONGoing update
         m_txLopGeneratedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar( m_txLopCurrentTraceFormatValue );
      
         // As in the RS and HOP handlers, the format is set on the translator before padding is
         // re-applied and before the presenters are updated.
         m_txLopT50ValueTranslator.TraceFormat = m_txLopCurrentTraceFormatValue;
      
         //In this case the model Handler can be call with a null dataModel if it has been called by format
         LopTraceLabelPaddingSettingsTxReceivedHandler( null, m_txLopPaddingSettings );      
         
         m_txLopFormatPresenter.SetDbData( traceFormat );
         m_txLopGeneratedPresenter.SetDbData( traceMessage );      
      }

      #endregion
      #endregion
      
      #region Event Handling for TX HOP Label

      #region ViewItemPresenters    
      
      /// <summary>
      /// Only the model is written. The presenter shows the new label when TxHopOhReceivedHandler
      /// receives the HOP label model.
      /// </summary>
      private void OnTxHopLabelSelectionChanged( PathSignalLabel args )
      {
         var injectionCtrl = m_setupModelProvider.HopOhInjectionTxOperation;
         injectionCtrl.PathSignalLabel = args;      
      }
   
      #endregion

      #region Model Received Handlers

      /// <summary>
      /// Only the label value is shown. Nothing is cached, because label edits need no comparison
      /// or padding.
      /// </summary>
      private void TxHopOhReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbBasePathOhInjection hopOhInjection = (IDbBasePathOhInjection)dataModel;
      
         m_txHopOhPresenter.SetDbData( hopOhInjection.PathSignalLabel );     
      }
      #endregion

      #endregion
      #region Event Handling for TX LOP Label

      #region ViewItemPresenters    

      /// <summary>
      /// The LoTypeTx check repeats the choice made at registration. Only the presenter of the
      /// matching type exists, so this callback acts only for non-Tu3 layouts.
      /// </summary>
      private void OnTxLopLabelSelectionChanged( VtSignalLabel args )
      {
         if ( m_traceLabelLayoutParam.LoTypeTx != LoType.Tu3 )
         {
            var injectionCtrl = m_setupModelProvider.LopOhInjectionTxOperation;
            injectionCtrl.PathSignalLabel = args;
         }
         
      }

      /// <summary>
      /// Counterpart for Tu3 layouts, writing a PathSignalLabel to the Tu3 LOP label operation.
      /// </summary>
      private void OnTxTu3LopLabelSelectionChanged( PathSignalLabel args )
      {
         if ( m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3 )
         {
            var injectionCtrl = m_setupModelProvider.LopTu3OhInjectionTxOperation;
            injectionCtrl.PathSignalLabel = args;
         }      
      }
      
      #endregion

      #region Model Received Handlers

      /// <summary>
      /// Casts by LoTypeTx to the type chosen when the presenters were created, so the presenter
      /// used in each branch is the one that was built.
      /// </summary>
      private void TxLopOhReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3 )
         {
            IDbBasePathOhInjection tu3OhInjection = (IDbBasePathOhInjection)dataModel;            
            m_txTu3LopOhPresenter.SetDbData( tu3OhInjection.PathSignalLabel );                  
         }
         else
         {
            IDbLpOhInjection lpOhInjection = (IDbLpOhInjection)dataModel;         
            m_txLopOhPresenter.SetDbData( lpOhInjection.PathSignalLabel );
         }
      }
      #endregion

      #endregion

      #region Event Handling for TX TCM HOP Traces

      #region ViewItemPresenters    

      /// <summary>
      /// Converts the input to an APID container with the current TCM HOP padding character. It
      /// writes InjectedApid only when the encoded form differs from the cached APID.
      /// </summary>
      private void OnTxTcmHopChanged( IStringContainerT50 args )
      {
         // Modification coming for the user
         string currentApidStringEncoded = m_txTcmHopCurrentApid.StringEncoded;
         var apidContainer = GetApidContainer( args, m_txTcmHopSonetSdhApidValueTranslator );
         if ( !apidContainer.StringEncoded.Equals( currentApidStringEncoded ) )
         {
            // generated value changed by user
            var injectionTxCtrl = m_setupModelProvider.HopTcmInjectionTxOperation;
            injectionTxCtrl.InjectedApid = apidContainer;
         }
      // There is no echo from the model to the GUI
      }

      /// <summary>
      /// TCM padding always goes to the 16-byte slot, whatever formats the RS, HOP or LOP traces
      /// use.
      /// </summary>
      private void OnTxTcmHopPaddingSelectionChanged( T50Padding args )
      {
         IDbTracesLabelsPaddingSettingsCtrl paddingCtrl = m_setupModelProvider.HopTcmTraceLabelPaddingSettingsTxOperation;
         paddingCtrl.SetCurrentPaddingFor16Bytes( args ); //Apid is 15 bytes
      }

      #endregion

      #region Model Received Handlers

      /// <summary>
      /// Same pattern as the trace padding handlers but with no format switch: only
      /// PaddingFor16Bytes is shown and given to the APID translator. A null model is ignored.
      /// </summary>
      private void HopTcmTraceLabelPaddingSettingsTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( dataModel != null )
         {
            m_txTcmHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
            m_txTcmHopPaddingPresenter.SetDbData( m_txTcmHopPaddingSettings.PaddingFor16Bytes );
            m_txTcmHopSonetSdhApidValueTranslator.Padding = m_txTcmHopPaddingSettings.PaddingFor16Bytes.Value;

            // The cached APID is replayed only while its state is Editable. OnTxTcmHopChanged then
            // writes only if re-padding changed its encoded form.
            if ( m_txTcmHopTraceState == DataState.Editable )
            {
               OnTxTcmHopChanged( m_txTcmHopCurrentApid );
            }
         }
                  
      }

      /// <summary>
      /// The APID and its state are cached before padding is re-applied, because the padding
      /// handler re-sends the APID only when that state is Editable.
      /// </summary>
      private void TxTcmHopReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         // The TCM injection model exposes one InjectedApid, with no per-format messages.
         IDbTcmInjectionTx tcmHopInjection = (IDbTcmInjectionTx)dataModel;

         // relevant parameters
         m_txTcmHopCurrentApid = tcmHopInjection.InjectedApid.Value;

         m_txTcmHopTraceState = tcmHopInjection.InjectedApid.State;

         //In this case the model Handler can be call with a null dataModel if it has been called by format 
         HopTcmTraceLabelPaddingSettingsTxReceivedHandler( null, m_txTcmHopPaddingSettings );

         // Unlike the trace handlers, no MaxChar or format is set here. The limit was fixed at
         // registration.
         m_txTcmHopPresenter.SetDbData( tcmHopInjection.InjectedApid );
      }

      #endregion
      #endregion

      #region Event Handling for TX TCM LOP Traces

      #region ViewItemPresenters    

      /// <summary>
      /// Same as the HOP TCM callback, but it uses the LOP TCM translator and writes to the LOP TCM
      /// injection operation.
      /// </summary>
      private void OnTxTcmLopChanged( IStringContainerT50 args )
      {
         // Modification coming for the user
         string currentApidStringEncoded = m_txTcmLopCurrentApid.StringEncoded;
         var apidContainer = GetApidContainer( args, m_txTcmLopSonetSdhApidValueTranslator );
         if ( !apidContainer.StringEncoded.Equals( currentApidStringEncoded ) )
         {
            // generated value changed by user
            var injectionTxCtrl = m_setupModelProvider.LopTcmInjectionTxOperation;
            injectionTxCtrl.InjectedApid = apidContainer;
         }
      // There is no echo from the model to the GUI
      }

      /// <summary>
      /// Like the HOP TCM padding, the LOP TCM padding is written only to the 16-byte slot.
      /// </summary>
      private void OnTxTcmLopPaddingSelectionChanged( T50Padding args )
      {
         IDbTracesLabelsPaddingSettingsCtrl paddingCtrl = m_setupModelProvider.LopTcmTraceLabelPaddingSettingsTxOperation;
         paddingCtrl.SetCurrentPaddingFor16Bytes( args ); //Apid is 15 bytes
      }

      #endregion

      #region Model Received Handlers
      /// <summary>
      /// Caches the LOP TCM settings, shows the 16-byte padding, sets the APID translator's
      /// padding, and replays an Editable APID. A null model is ignored.
      /// </summary>
      private void LopTcmTraceLabelPaddingSettingsTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         if ( dataModel != null )
         {
            m_txTcmLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
            m_txTcmLopPaddingPresenter.SetDbData( m_txTcmLopPaddingSettings.PaddingFor16Bytes );
            m_txTcmLopSonetSdhApidValueTranslator.Padding = m_txTcmLopPaddingSettings.PaddingFor16Bytes.Value;

            if ( m_txTcmLopTraceState == DataState.Editable )
            {
               OnTxTcmLopChanged( m_txTcmLopCurrentApid );
            }
         }            
      }

      /// <summary>
      /// Caches the APID and its state before re-applying padding, because the padding handler
      /// decides the replay from that state.
      /// </summary>
      private void TxTcmLopReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbTcmInjectionTx tcmLopInjection = (IDbTcmInjectionTx)dataModel;

         // relevant parameters         
         m_txTcmLopCurrentApid = tcmLopInjection.InjectedApid.Value;

         m_txTcmLopTraceState = tcmLopInjection.InjectedApid.State;

         //In this case the model Handler can be call with a null dataModel if it has been called by format 
         LopTcmTraceLabelPaddingSettingsTxReceivedHandler( null, m_txTcmLopPaddingSettings );

         m_txTcmLopPresenter.SetDbData( tcmLopInjection.InjectedApid );
      }

      #endregion

      #endregion



      #region Event Handling for TOS

      #region Model Received Handlers

      /// <summary>
      /// Recomputes LOP presence from the data state of Lo. The comparison only guards the
      /// assignment, so EvaluateModelConnections runs on every setup update and relies on its own
      /// connected flags to avoid repeated work.
      /// </summary>
      private void SonetSdhSetupTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbSonetSdhSetup sonetSdhSetup = (IDbSonetSdhSetup)dataModel;

         bool lopPresent = LopPresent( sonetSdhSetup.Lo );
         if ( lopPresent != m_lopPresent )
         {
            m_lopPresent = lopPresent;            
         }

         // because LopPresent is a different Model but will do the same job
         EvaluateModelConnections();

      }

      /// <summary>
      /// Stores the HOP TCM enable flag and re-evaluates. The HOP TCM injection and padding models
      /// are connected or removed only through EvaluateModelConnections.
      /// </summary>
      private void HopTcmConfigurationTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbTcmConfigurationCoupled tcmConfiguration = (IDbTcmConfigurationCoupled)dataModel;
         m_hopTcmEnable = tcmConfiguration.TcmEnable.Value;

         // because LopPresent is a different Model but will do the same job
         EvaluateModelConnections();
      }

      /// <summary>
      /// Stores the LOP TCM enable flag. It is subscribed only when the provider gives a LOP TCM
      /// configuration ID, so otherwise this never runs.
      /// </summary>
      private void LopTcmConfigurationTxReceivedHandler( IModelID modelID, IDbObject dataModel )
      {
         IDbTcmConfigurationCoupled tcmConfiguration = (IDbTcmConfigurationCoupled)dataModel;

         m_lopTcmEnable = tcmConfiguration.TcmEnable.Value;

         // because LopPresent is a different Model but will do the same job
         EvaluateModelConnections();
      }

      #endregion

      #endregion     
      #region Private Methods

      [SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>" )]
      private static StringContainerT50 GetStringContainerT50( IStringContainerT50 args, T50ValueTranslator<IStringContainerT50> t50Translator )
      {
         // The padding character comes from the translator, so it reflects whatever padding the
         // last padding handler set, or the translator's initial value before any settings arrive.
         char paddingCharacter = t50Translator.GetPaddingChar();
         var stringUtil = new StringT50Util( args ) { PaddingCharacter = paddingCharacter };

         return stringUtil.StringContainerT50;
      }

      [SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>" )]
      private static ApidContainer GetApidContainer( IStringContainerT50 args, T50ValueTranslator<IApidContainer> t50Translator )
      {
         // The input is first read with the padding character to obtain UnpaddedString.
         // ApidContainerUtil then builds the APID from that text and the same character.
         char paddingCharacter = t50Translator.GetPaddingChar();
         var stringUtil = new StringT50Util( args ) { PaddingCharacter = paddingCharacter };
         var apidUtil = new ApidContainerUtil( stringUtil.UnpaddedString, paddingCharacter );

         return apidUtil.ApidContainer;
      }

      /// <summary>
      /// Brings three subscription groups (HOP TCM, LOP, LOP TCM) in line with the latest flags. It
      /// commits the changes once if any group changed and always refreshes control visibility.
      /// Example: HOP TCM enabled but not connected adds two subscriptions and sets the flag, and a
      /// second call with the same flags adds nothing.
      /// </summary>
      private void EvaluateModelConnections()
      {
         // Setup the view (m_setupView)
         // LOP/HOP/TCM/TIM/LIM etc controls visibility change depending on the rate :VC12, VC3, V11    
         bool viewSetupChanged = false;

         // Each group uses an enabled-and-not-connected test to add and a disabled-and-connected
         // test to remove, so unchanged flags leave the group alone.
         if ( m_hopTcmEnable && !m_tcmModelsConnected )
         {
            //HopTcmInjectionTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopTcmInjectionTxID )
                                                    .To( TxTcmHopReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );
            //HopTcmTraceLabelPaddingSettingsTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.HopTcmTraceLabelPaddingSettingsTxID )
                                                    .To( HopTcmTraceLabelPaddingSettingsTxReceivedHandler )
                                                    .At( DeliveryRate.Instant ) );
            // The flag is set right after the Add calls, so later calls with TCM still enabled
            // skip this block.
            m_tcmModelsConnected = true;
            viewSetupChanged = true;
         }
         else if( !m_hopTcmEnable && m_tcmModelsConnected )
         {
            m_tcmModelsConnected = false;
            // Removal is by the same model IDs used for the Add calls above.
            base.ModelDistributionOrder.Remove( m_setupModelProvider.HopTcmInjectionTxID );
            base.ModelDistributionOrder.Remove( m_setupModelProvider.HopTcmTraceLabelPaddingSettingsTxID );
            viewSetupChanged = true;
         }
               

         if ( m_lopPresent && !m_lopModelsConnected )
         {            
            // A present LOP needs three models: the injection, the padding settings and the label.
            // Their handlers choose between Tu3 and non-Tu3 types by LoTypeTx.
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopInjectionTxID )
                                                .To( TxLopReceivedHandler )
                                                .At( DeliveryRate.Instant ) );
            //LopTraceLabelPaddingSettingsTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopTraceLabelPaddingSettingsTxID )
                                                      .To( LopTraceLabelPaddingSettingsTxReceivedHandler )
                                                      .At( DeliveryRate.Instant ) );

            //LopOhInjectionTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopOhInjectionTxID )
                                                .To( TxLopOhReceivedHandler )
                                                .At( DeliveryRate.Instant ) );


            m_lopModelsConnected = true;
            viewSetupChanged = true;
         }
         else if ( !m_lopPresent && m_lopModelsConnected )
         {
            // All three LOP subscriptions are removed together, mirroring the three added above.
            m_lopModelsConnected = false;
            base.ModelDistributionOrder.Remove( m_setupModelProvider.LopInjectionTxID );
            base.ModelDistributionOrder.Remove( m_setupModelProvider.LopTraceLabelPaddingSettingsTxID );            
            base.ModelDistributionOrder.Remove( m_setupModelProvider.LopOhInjectionTxID );
            viewSetupChanged = true;
         }
      
      
         // LOP TCM is handled independently of LOP presence. Its models are connected whenever
         // m_lopTcmEnable is true.
         if ( m_lopTcmEnable && !m_lopTcmModelsConnected )
         {            
            //LopTcmInjectionTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopTcmInjectionTxID )
                                                .To( TxTcmLopReceivedHandler )
                                                .At( DeliveryRate.Instant ) );
            //LopTcmTraceLabelPaddingSettingsTx
            base.ModelDistributionOrder.Add( Distribution.Of( m_setupModelProvider.LopTcmTraceLabelPaddingSettingsTxID )
                                                .To( LopTcmTraceLabelPaddingSettingsTxReceivedHandler )
                                                .At( DeliveryRate.Instant ) );

            m_lopTcmModelsConnected = true;
            viewSetupChanged = true;
         }
         else if ( !m_lopTcmEnable && m_lopTcmModelsConnected )
         {
            m_lopTcmModelsConnected = false;
            base.ModelDistributionOrder.Remove( m_setupModelProvider.LopTcmInjectionTxID );
            base.ModelDistributionOrder.Remove( m_setupModelProvider.LopTcmTraceLabelPaddingSettingsTxID );
            viewSetupChanged = true;
         }

         if ( viewSetupChanged )
         {
            // Additions and removals are committed only here, once per call, after all three
            // groups have been handled.
            base.ModelDistributionOrder.ApplyOrderModifications();
         }
               
         // Runs on every evaluation, including calls that changed no subscription, so the controls
         // always follow the current flags.
         m_setupView.SetupLopAndTcmControls( lopVisible: m_lopPresent, hopTcmEnable: m_hopTcmEnable, lopTcmEnable: m_lopTcmEnable );
      }

      /// <summary>
      /// LOP counts as present when its type is Editable or Readonly; every other data state hides the
      /// LOP section.
      /// </summary>
      private static bool LopPresent( IDbData<LoType> loType )
      {
         // The only states that give true are the two case labels below. The switch has no
         // default, so every other state falls through and returns false.
         bool returnValue = false;
      
         switch (loType.State)
         {
            case DataState.Editable:
            case DataState.Readonly:
               returnValue = true;
               break;
         }
      
         return returnValue;
      }

      private void SetupStringLabels()
      {
         // Shared captions come first, then the mode-specific ones.
         LoadTitleStrings();

         // A mode other than Sonet or Sdh throws NotSupportedException, which surfaces from
         // OnApplicationConnectView.
         switch ( m_traceLabelLayoutParam.SonetSdhModeTx )
         {
            case SonetSdhMode.Sonet:
               LoadSonetStringsTx();
               break;
            case SonetSdhMode.Sdh:
               LoadSdhStringsTx();
               break;
            default:
               throw new NotSupportedException( "TraceLabelTxSetupPresenter is not implementing the mode:<" +
                                                m_traceLabelLayoutParam.SonetSdhModeTx +
                                                "> on Tx." );
         }
      }

      /// <summary>
      /// Captions shared by both modes. They cover section titles and column headings, not the
      /// per-layer row names.
      /// </summary>
      private void LoadTitleStrings()
      {
         ITextViewItem stringLabel;

         stringLabel = m_setupView.TracesStringLabel;
         stringLabel.Text = LanguageResources.Traces;

         stringLabel = m_setupView.TxFormatStringLabel;
         stringLabel.Text = LanguageResources.Format;

         stringLabel = m_setupView.TracesGeneratedStringLabel;
         stringLabel.Text = LanguageResources.Generated;

         stringLabel = m_setupView.TxPaddingStringLabel;
         stringLabel.Text = LanguageResources.Padding;

         stringLabel = m_setupView.LabelsStringLabel;
         stringLabel.Text = LanguageResources.Labels;

         stringLabel = m_setupView.LabelsGeneratedStringLabel;
         stringLabel.Text = LanguageResources.Generated;

         stringLabel = m_setupView.TcmStringLabel;
         stringLabel.Text = LanguageResources.TCMAPI;

         stringLabel = m_setupView.TcmGeneratedStringLabel;
         stringLabel.Text = LanguageResources.Generated;

         stringLabel = m_setupView.TcmPaddingGeneratedStringLabel;
         stringLabel.Text = LanguageResources.Padding;
      }

      [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>" )]
      private void LoadSdhStringsTx()
      {
         // In SDH, the LOP, LOP label and LOP TCM captions depend on whether LoTypeTx is Tu3. The
         // RS, HOP, HOP label and HOP TCM captions do not.
         bool loTypeIsTu3 = m_traceLabelLayoutParam.LoTypeTx == LoType.Tu3;

         ITextViewItem stringLabel = m_setupView.TxRsStringLabel;
         stringLabel.Text = LanguageResources.SdhTxRs;

         stringLabel = m_setupView.TxHopStringLabel;
         stringLabel.Text = LanguageResources.SdhTxHop;

         stringLabel = m_setupView.TxLopStringLabel;
         stringLabel.Text = loTypeIsTu3 ? LanguageResources.SdhTxLopTu3 : LanguageResources.SdhTxLop;

         stringLabel = m_setupView.TxHopOhStringLabel;
         stringLabel.Text = LanguageResources.SdhTxHopOh;

         stringLabel = m_setupView.TxLopOhStringLabel;
         stringLabel.Text = loTypeIsTu3 ? LanguageResources.SdhTxLopTu3Oh : LanguageResources.SdhTxLopOh;


         stringLabel = m_setupView.TxTcmHopStringLabel;
         stringLabel.Text = LanguageResources.SdhTxTcmHop;

         stringLabel = m_setupView.TxTcmLopStringLabel;
         stringLabel.Text = loTypeIsTu3 ? LanguageResources.SdhTxTcmLopTu3 : LanguageResources.SdhTxTcmLop;
      }

      /// <summary>
      /// SONET captions do not depend on LoTypeTx, unlike the SDH set. The same seven row labels
      /// are always set.
      /// </summary>
      private void LoadSonetStringsTx()
      {
         ITextViewItem stringLabel;

         stringLabel = m_setupView.TxRsStringLabel;
         stringLabel.Text = LanguageResources.SonetTxRs;

         stringLabel = m_setupView.TxHopStringLabel;
         stringLabel.Text = LanguageResources.SonetTxHop;

         stringLabel = m_setupView.TxLopStringLabel;
         stringLabel.Text = LanguageResources.SonetTxLop;

         stringLabel = m_setupView.TxHopOhStringLabel;
         stringLabel.Text = LanguageResources.SonetTxHopOh;

         stringLabel = m_setupView.TxLopOhStringLabel;
         stringLabel.Text = LanguageResources.SonetTxLopOh;


         stringLabel = m_setupView.TxTcmHopStringLabel;
         stringLabel.Text = LanguageResources.SonetTxTcmHop;

         stringLabel = m_setupView.TxTcmLopStringLabel;
         stringLabel.Text = LanguageResources.SonetTxTcmLop;
      }



      #endregion
   }

   #endregion
}
