/*
 * Connects an FDL performance message transmit view to the DS1 FDL injection operation of the
 * instrument database. OnRegisterViewItemPresenter builds one item presenter per view control and
 * registers them all; each bool or list presenter carries a callback that writes the user's choice
 * into Ds1FdlInjectionOperation. OnApplicationConnectModels fetches that operation and subscribes
 * to two models. Injection settings arrive instantly and refresh every control, while transmit
 * statistics arrive one tick delayed and refresh only the event counter. The operation is set on
 * model connect and cleared on disconnect, so the item callbacks and the inject handlers need the
 * models connected when they run.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Status view presenters enables the user to inject TF ISDN or DSN FDL messages.
    /// </summary>
    public class FdlPerformanceMessageTxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The typed view is kept here, as well as being passed to the base, so its specific items
        /// can be reached.
        /// </summary>
        private IFdlPerformanceMessageTxView View
        {
            get;
            set;
        }

        private IFdlPerformanceMessageTxModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Target of every user edit. It is null before OnApplicationConnectModels and after
        /// OnApplicationDisconnectModels.
        /// </summary>
        private IDbDs1FdlInjectionCtrl Ds1FdlInjectionOperation
        {
            get;
            set;
        }

        /// <summary>
        /// Bool presenters, one per FDL message flag. Each shows the database value and writes user
        /// changes back through its callback.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_g1ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_g2ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_g3ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_g4ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_g5ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_g6ViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_seViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_feViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_lvViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_lbViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_slViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rBitViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_u1BitViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_u2BitViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_ansiTi403ViewItemPresenter;
        /// <summary>
        /// Lets the user pick one of the two circuits listed in ValidListReferenceDs1PrmCircuit.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds1PrmCircuit> m_circuitViewItemPresenter;
        /// <summary>
        /// Displays the PRM counter from the transmit statistics model.
        /// </summary>
        private IDbDataCounterViewItemPresenter m_eventCountViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_injectContinousViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_injectViewItemPresenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdlPerformanceMessageTxPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public FdlPerformanceMessageTxPresenter(IFdlPerformanceMessageTxView view,
                                                IFdlPerformanceMessageTxModelProvider modelProvider, 
                                                IModelDistributionManagerFactory modelDistributionManager,
                                                IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the other two arguments are passed to
            // the base constructor without being checked in this class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        /// Defines the <c>OnRegisterViewItemPresenter</c> method.
        /// <para>The method may not be called by clients or overridden by subclasses.</para>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The lambdas read Ds1FdlInjectionOperation when they are invoked, not when they are
            // created. They can therefore be built here before OnApplicationConnectModels assigns
            // the operation, but each needs the models connected when it runs.
            m_g1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G1ViewItem, arg =>
            {
                // SendG:1 
                Ds1FdlInjectionOperation.G1BitStatus = arg;
            });
            m_g2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G2ViewItem, arg =>
            {
                // SendG:2 
                Ds1FdlInjectionOperation.G2BitStatus = arg;
            });
            m_g3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G3ViewItem, arg =>
            {
                // SendG:3 
                Ds1FdlInjectionOperation.G3BitStatus = arg;
            });
            m_g4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G4ViewItem, arg =>
            {
                // SendG:4 
                Ds1FdlInjectionOperation.G4BitStatus = arg;
            });
            m_g5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G5ViewItem, arg =>
            {
                // SendG:5 
                Ds1FdlInjectionOperation.G5BitStatus = arg;
            });
            m_g6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.G6ViewItem, arg =>
            {
                // SendG:6 
                Ds1FdlInjectionOperation.G6BitStatus = arg;
            });
            m_seViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.SEViewItem, arg =>
            {
                // SendSE
                Ds1FdlInjectionOperation.SeBitStatus = arg;
            });
            m_feViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.FEViewItem, arg =>
            {
                // SendFE 
                Ds1FdlInjectionOperation.FeBitStatus = arg;
            });
            m_lvViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LVViewItem, arg =>
            {
                // SendLV 
                Ds1FdlInjectionOperation.LvBitStatus = arg;
            });
            m_lbViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LBViewItem, arg =>
            {
                // SendLB 
                Ds1FdlInjectionOperation.LbBitStatus = arg;
            });
            m_slViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.SLViewItem, arg =>
            {
                // SendSL 
                Ds1FdlInjectionOperation.SlBitStatus = arg;
            });
            m_rBitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.RBitViewItem, arg =>
            {
                // SendRBit 
                Ds1FdlInjectionOperation.RBitStatus = arg;
            });
            m_u1BitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.U1BitViewItem, arg =>
            {
                // SendU1
                Ds1FdlInjectionOperation.U1BitStatus = arg;
            });
            m_u2BitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.U2BitViewItem, arg =>
            {
                // SendU2
                Ds1FdlInjectionOperation.U2BitStatus = arg;
            });
            // Unlike the flags above, this toggle writes T1403Compliant rather than a bit status.
            m_ansiTi403ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.AnsiTI403ViewItem, arg =>
            {
                // Ansi T1.403 
                Ds1FdlInjectionOperation.T1403Compliant = arg;
            });
            // A new ValidListReferenceDs1PrmCircuit supplies the allowed values and their display
            // texts.
            m_circuitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.CircuitViewItem, new ValidListReferenceDs1PrmCircuit().ReferenceList, arg =>
            {
                // PmrCircuit 
                Ds1FdlInjectionOperation.PrmCircuit = arg;
            });
            // The circuit label is linked to the list presenter so that it follows the list item's
            // state.
            m_circuitViewItemPresenter.LinkStateDependantViewItem(View.CircuitLabelViewItem);
            // No callback is given, so this presenter only displays the PRM counter, formatted as
            // a decimal count rather than a rate.
            m_eventCountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.EventCountViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_eventCountViewItemPresenter.LinkStateDependantViewItem(View.EventCountLabelViewItem);
            m_injectContinousViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.InjectContinousViewItem, OnInjectContinuous);
            // State management is switched off for this toggle. Its Enabled is set instead by
            // SetContinuousInjectionState from the periodic status.
            m_injectContinousViewItemPresenter.IgnoreStateManagement = true;
            // The button presenter calls OnInject when pressed, which requests a single manual
            // PRM.
            m_injectViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.InjectViewItem, OnInject);
            
            // All nineteen presenters created above are registered here. A new view item needs
            // both a creation above and a registration line here.
            RegisterViewItemPresenter(m_g1ViewItemPresenter);
            RegisterViewItemPresenter(m_g2ViewItemPresenter);
            RegisterViewItemPresenter(m_g3ViewItemPresenter);
            RegisterViewItemPresenter(m_g4ViewItemPresenter);
            RegisterViewItemPresenter(m_g5ViewItemPresenter);
            RegisterViewItemPresenter(m_g6ViewItemPresenter);
            RegisterViewItemPresenter(m_seViewItemPresenter);
            RegisterViewItemPresenter(m_feViewItemPresenter);
            RegisterViewItemPresenter(m_lvViewItemPresenter);
            RegisterViewItemPresenter(m_lbViewItemPresenter);
            RegisterViewItemPresenter(m_slViewItemPresenter);
            RegisterViewItemPresenter(m_rBitViewItemPresenter);
            RegisterViewItemPresenter(m_u1BitViewItemPresenter);
            RegisterViewItemPresenter(m_u2BitViewItemPresenter);
            RegisterViewItemPresenter(m_ansiTi403ViewItemPresenter);
            RegisterViewItemPresenter(m_circuitViewItemPresenter);
            RegisterViewItemPresenter(m_eventCountViewItemPresenter);
            RegisterViewItemPresenter(m_injectContinousViewItemPresenter);
            RegisterViewItemPresenter(m_injectViewItemPresenter);
        }

        protected override void OnApplicationConnectView()
        {
        }

        protected override void OnApplicationDisconnectView()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Cached here for the item callbacks and the inject handlers. The subscriptions that
            // follow route database updates to the two handlers below.
            Ds1FdlInjectionOperation = ModelProvider.Ds1FdlInjectionOperation;
            // Injection settings are delivered instantly and refresh every control.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.Ds1FdlInjectionID).At(DeliveryRate.Instant).To(OnDs1FdlInjectionReceivedHandler));
            // Transmit statistics are delivered one tick delayed and feed only the event counter.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.Ds1FdlStatisticTxID).At(DeliveryRate.OneTickDelayed).To(OnDs1FdlStatisticTxReceivedHandler));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // After this, any item callback or inject handler that runs has no operation to write
            // to.
            Ds1FdlInjectionOperation = null;
        }

        private void OnDs1FdlStatisticTxReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            // Objects that are not IDbDs1FdlStatisticTx are ignored.
            IDbDs1FdlStatisticTx dbObj = data as IDbDs1FdlStatisticTx;
            if (dbObj != null)
            {
                m_eventCountViewItemPresenter.SetDbData(dbObj.PrmCounter);
            }
        }

        private void OnDs1FdlInjectionReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            // Updates of any other type are ignored. Otherwise every control is refreshed from the
            // same database object.
            IDbDs1FdlInjection dbObj = data as IDbDs1FdlInjection;
            if (dbObj != null)
            {
                m_g1ViewItemPresenter.SetDbData(dbObj.G1BitStatus);
                m_g2ViewItemPresenter.SetDbData(dbObj.G2BitStatus);
                m_g3ViewItemPresenter.SetDbData(dbObj.G3BitStatus);
                m_g4ViewItemPresenter.SetDbData(dbObj.G4BitStatus);
                m_g5ViewItemPresenter.SetDbData(dbObj.G5BitStatus);
                m_g6ViewItemPresenter.SetDbData(dbObj.G6BitStatus);
                m_seViewItemPresenter.SetDbData(dbObj.SeBitStatus);
                m_feViewItemPresenter.SetDbData(dbObj.FeBitStatus);
                m_lvViewItemPresenter.SetDbData(dbObj.LvBitStatus);
                m_lbViewItemPresenter.SetDbData(dbObj.LbBitStatus);
                m_slViewItemPresenter.SetDbData(dbObj.SlBitStatus);
                m_rBitViewItemPresenter.SetDbData(dbObj.RBitStatus);
                m_u1BitViewItemPresenter.SetDbData(dbObj.U1BitStatus);
                m_u2BitViewItemPresenter.SetDbData(dbObj.U2BitStatus);
                m_ansiTi403ViewItemPresenter.SetDbData(dbObj.T1403Compliant);

                m_circuitViewItemPresenter.SetDbData(dbObj.PrmCircuit);

                // The toggle's value is set first and SetContinuousInjectionState runs after it.
                // The final Enabled therefore comes from the Editable check on the same periodic
                // status.
                m_injectContinousViewItemPresenter.SetDbData(dbObj.PeriodicPrmGenerationStatus);
                SetContinuousInjectionState(dbObj);
                // The inject button takes its data from SendManualPrmOperation.
                m_injectViewItemPresenter.SetDbData(dbObj.SendManualPrmOperation);
            }
        }

        /// <summary>
        /// Called when inject is pressed.
        /// </summary>
        private void OnInject()
        {
            Ds1FdlInjectionOperation.SendManualPrm();
        }

        /// <summary>
        /// Called when inject continuous changes.
        /// </summary>
        /// <param name="args">Args.</param>
        private void OnInjectContinuous(bool args)
        {
            // true starts periodic PRM generation and false stops it.
            if (args)
            {
                Ds1FdlInjectionOperation.StartPeriodicPrm();
            }
            else
            {
                Ds1FdlInjectionOperation.StopPeriodicPrm();
            }
        }

        /// <summary>
        /// Sets the continuous injection state.
        /// </summary>
        /// <param name="injection">The injection.</param>
        private void SetContinuousInjectionState(IDbDs1FdlInjection injection)
        {
            // The toggle can be used only while the periodic status is Editable; every other data
            // state disables it.
            if (injection.PeriodicPrmGenerationStatus.State == Instrument.DatabaseTypes.DataState.Editable)
            {
                View.InjectContinousViewItem.Enabled = true;
            }
            else
            {
                View.InjectContinousViewItem.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Allowed PRM circuit values with their localized display texts, used by the circuit list
    /// presenter. Only CiToNetwork and NetworkToCi are offered.
    /// </summary>
    internal class ValidListReferenceDs1PrmCircuit : ValidListReference<Ds1PrmCircuit>
    {
        public ValidListReferenceDs1PrmCircuit()
        {
            Add(Ds1PrmCircuit.CiToNetwork, LanguageResources.Ds1CircuitCiToNetwork);
            Add(Ds1PrmCircuit.NetworkToCi, LanguageResources.Ds1CircuitNetworkToCi);
        }
    }
}
