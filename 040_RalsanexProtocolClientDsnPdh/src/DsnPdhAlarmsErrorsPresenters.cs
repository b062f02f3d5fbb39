/*
 * Binds the DS1 and DS3 alarm and error views to receive-statistics streams, so their alarm and
 * error items are held by an observer presenter. Each presenter is created through an internal
 * static factory, which rejects null arguments and then calls a private constructor. That
 * constructor passes the view's items to the AlarmErrorObserverPresenter base and subscribes the
 * presenter as an observer of the DS1StatisticRx or DS3StatisticRx stream named by a model ID. The
 * alarms factories work out that ID themselves through a position controller and a model provider.
 * The errors factories receive the ID from their caller.
 */
#pragma warning disable 1591
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.PresenterUtilities;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Logger;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DSN_DS1.DatabaseTypes.DS1StatisticRx;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter class for IDS1AlarmsView View.
    /// </summary>
    ///<category> DSN Protocol Channel, <include file="RelativePath.xml" path="Ralsanex/ClassDocumentation/Category"/></category>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code")]
    public class DS1AlarmsDetailedPresenter : AlarmErrorObserverPresenter
    {
        /// <summary>
        /// Kept for the presenter's lifetime; the items that are actually observed go to the base
        /// constructor.
        /// </summary>
        private readonly IDS1AlarmsView m_view;

        #region Factory Method
        //Factory Methods because of event subscription in constructor
        internal static DS1AlarmsDetailedPresenter CreateDS1AlarmsDetailedPresenter(IDS1AlarmsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelNode dsnPdhHoPositionNode, ILayerAndMappingGlobalizationProcessor globalizationProcessor, IApplicationCoreConfigurationManager applicationCoreConfigurationManager)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelChangeAwarePresenterLoop, "modelChangeAwarePresenterLoop");
            Guard.ThrowIfParamNull(dsnPdhHoPositionNode, "dsnPdhHoPositionNode");
            Guard.ThrowIfParamNull(globalizationProcessor, "globalizationProcessor");
            Guard.ThrowIfParamNull(applicationCoreConfigurationManager, "applicationCoreConfigurationManager");

            // The position controller and the provider exist only to obtain Ds1StatisticRxID. Both
            // are locals, so neither outlives this call.
            DsnPdhDs1PositionControllerFactory dsnPdhHoPositionControllerFactory = DsnPdhDs1PositionControllerFactory.CreateDsnPdhDs1PositionControllerFactory(dsnPdhHoPositionNode);
            IDsnPdhDs1PositionController dsnPdhHoPositionController = dsnPdhHoPositionControllerFactory.CreateDsnPdhDs1PositionController();
            DS1AlarmsErrorsModelProvider provider = new DS1AlarmsErrorsModelProvider(dsnPdhHoPositionNode, globalizationProcessor, dsnPdhHoPositionController, applicationCoreConfigurationManager);

            // The constructor subscribes the new presenter to the stream, so the returned object
            // is already registered as an observer.
            return new DS1AlarmsDetailedPresenter(view, modelChangeAwarePresenterLoop, provider.Ds1StatisticRxID);
        }
        #endregion

        /// <summary>
        /// Private, so instances come only from the factory, after its null checks have passed.
        /// </summary>
        private DS1AlarmsDetailedPresenter(IDS1AlarmsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
            : base(modelChangeAwarePresenterLoop, view.AisAlarmViewItem, view.OofAlarmViewItem, view.RaiAlarmViewItem)
        {
            m_view = view;
            // Runs after the base constructor has received the AIS, OOF and RAI items, so the
            // presenter is fully built before it registers as an observer.
            Initialize(storageModelID);
        }

        /// <summary>
        /// Subscribes with the DS1StatisticRx type and the given ID. Judging by the method name,
        /// the stream is created if it is missing and joined if it already exists.
        /// </summary>
        private void Initialize(IModelID storageModelID)
        {
            // The method subscribes the DS1AlarmsDetailedPresenter to the appropriate streams as well as initialize presenter state variables
            StreamManager.CreateOrSubscribeAsObserverToStream(typeof(DS1StatisticRx), false, storageModelID, this);
        }
    }

    /// <summary>
    /// Presenter class for IDS1ErrorsView View.
    /// </summary>
    ///<category> DSN Protocol Channel, <include file="RelativePath.xml" path="Ralsanex/ClassDocumentation/Category"/></category>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code")]
    public class DS1ErrorsDetailedPresenter : AlarmErrorObserverPresenter
    {
        private readonly IDS1ErrorsView m_view;

        #region Factory Method
        //Factory Methods because of event subscription in constructor
        internal static DS1ErrorsDetailedPresenter CreateDS1ErrorsDetailedPresenter(IDS1ErrorsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
        {
            // Unlike the alarms factory, this factory receives the statistic ID directly, so a
            // null ID is rejected here instead of being derived from a position node.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelChangeAwarePresenterLoop, "modelChangeAwarePresenterLoop");
            Guard.ThrowIfParamNull(storageModelID, "storageModelID");
            return new DS1ErrorsDetailedPresenter(view, modelChangeAwarePresenterLoop, storageModelID);
        }
        #endregion

        /// <summary>
        /// The framing bit error item and the CRC-6 error item go to the base observer presenter.
        /// </summary>
        private DS1ErrorsDetailedPresenter(IDS1ErrorsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
            : base(modelChangeAwarePresenterLoop, view.FramingBitErrorViewItem, view.Crc6ErrorViewItem)
        {
            m_view = view;
            Initialize(storageModelID);
        }

        /// <summary>
        /// Subscription is the last constructor step, after m_view has been assigned.
        /// </summary>
        private void Initialize(IModelID storageModelID)
        {
            // The method subscribes the DS1ErrorsDetailedPresenter to the appropriate streams as well as initialize presenter state variables
            StreamManager.CreateOrSubscribeAsObserverToStream(typeof(DS1StatisticRx), false, storageModelID, this);
        }
    }

    /// <summary>
    /// Presenter class for IDS3AlarmsView View.
    /// </summary>
    ///<category> DSN Protocol Channel, <include file="RelativePath.xml" path="Ralsanex/ClassDocumentation/Category"/></category>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code")]
    public class DS3AlarmsDetailedPresenter : AlarmErrorObserverPresenter
    {
        private readonly IDS3AlarmsView m_view;

        #region Factory Method
        //Factory Methods because of event subscription in constructor
        internal static DS3AlarmsDetailedPresenter CreateDS3AlarmsDetailedPresenter(IDS3AlarmsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelNode dsnPdhHoPositionNode, ILayerAndMappingGlobalizationProcessor globalizationProcessor, IApplicationCoreConfigurationManager applicationCoreConfigurationManager)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelChangeAwarePresenterLoop, "modelChangeAwarePresenterLoop");
            Guard.ThrowIfParamNull(dsnPdhHoPositionNode, "dsnPdhHoPositionNode");
            Guard.ThrowIfParamNull(globalizationProcessor, "globalizationProcessor");
            Guard.ThrowIfParamNull(applicationCoreConfigurationManager, "applicationCoreConfigurationManager");

            // Follows the DS1 path but uses the DS3 position controller factory; the provider
            // built from it exposes Ds3StatisticRxID.
            DsnPdhDs3PositionControllerFactory dsnPdhHoPositionControllerFactory = DsnPdhDs3PositionControllerFactory.CreateDsnPdhDs3PositionControllerFactory(dsnPdhHoPositionNode);
            IDsnPdhDs3PositionController dsnPdhHoPositionController = dsnPdhHoPositionControllerFactory.CreateDsnPdhDs3PositionController();
            DS3AlarmsErrorsModelProvider provider = new DS3AlarmsErrorsModelProvider(dsnPdhHoPositionNode, globalizationProcessor, dsnPdhHoPositionController, applicationCoreConfigurationManager);

            // Only the DS3 statistic ID leaves this method; the controller and the provider are
            // discarded.
            return new DS3AlarmsDetailedPresenter(view, modelChangeAwarePresenterLoop, provider.Ds3StatisticRxID);
        }
        #endregion

        /// <summary>
        /// The base receives four items in this order: AIS, idle, OOF and RDI. This order differs
        /// from the order in which the view interface declares them.
        /// </summary>
        private DS3AlarmsDetailedPresenter(IDS3AlarmsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
            : base(modelChangeAwarePresenterLoop, view.AisAlarmViewItem, view.IdleAlarmViewItem, view.OofAlarmViewItem, view.RdiAlarmViewItem)
        {
            m_view = view;
            Initialize(storageModelID);
        }

        /// <summary>
        /// The stream type has to match the source of the ID: the ID comes from Ds3StatisticRxID,
        /// so the type is DS3StatisticRx.
        /// </summary>
        private void Initialize(IModelID storageModelID)
        {
            // The method subscribes the DS3AlarmsDetailedPresenter to the appropriate streams as well as initialize presenter state variables
            StreamManager.CreateOrSubscribeAsObserverToStream(typeof(DS3StatisticRx), false, storageModelID, this);
        }
    }

    /// <summary>
    /// Presenter class for IDS3ErrorsView View.
    /// </summary>
    ///<category> DSN Protocol Channel, <include file="RelativePath.xml" path="Ralsanex/ClassDocumentation/Category"/></category>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code")]
    public class DS3ErrorsDetailedPresenter : AlarmErrorObserverPresenter
    {
        private readonly IDS3ErrorsView m_view;

        #region Factory Method
        //Factory Methods because of event subscription in constructor
        internal static DS3ErrorsDetailedPresenter CreateDS3ErrorsDetailedPresenter(IDS3ErrorsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelChangeAwarePresenterLoop, "modelChangeAwarePresenterLoop");
            // A null storage model ID is rejected before the private constructor subscribes with
            // it.
            Guard.ThrowIfParamNull(storageModelID, "storageModelID");
            return new DS3ErrorsDetailedPresenter(view, modelChangeAwarePresenterLoop, storageModelID);
        }
        #endregion

        /// <summary>
        /// Unlike the alarms presenter, this one hands a single item to the base: the far-end block
        /// error item.
        /// </summary>
        private DS3ErrorsDetailedPresenter(IDS3ErrorsView view, ModelChangeAwarePresenterLoop modelChangeAwarePresenterLoop, IModelID storageModelID)
            : base(modelChangeAwarePresenterLoop, view.FarEndBlockErrorViewItem)
        {
            m_view = view;
            Initialize(storageModelID);
        }

        /// <summary>
        /// Same stream type as the DS3 alarms presenter; the ID is whatever the factory caller
        /// supplied.
        /// </summary>
        private void Initialize(IModelID storageModelID)
        {
            // The method subscribes the DS3ErrorsDetailedPresenter to the appropriate streams as well as initialize presenter state variables
            StreamManager.CreateOrSubscribeAsObserverToStream(typeof(DS3StatisticRx), false, storageModelID, this);
        }
    }

}
#pragma warning restore 1591
