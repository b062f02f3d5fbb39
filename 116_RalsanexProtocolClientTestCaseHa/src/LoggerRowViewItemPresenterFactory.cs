using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region LoggerRowViewItemPresenterFactory
    ///<summary>
    ///This is the logger row view item presenter factory class of the client layer.
    ///It implements the logger row view item presenter factory interface.
    ///</summary>
    internal sealed partial class LoggerRowViewItemPresenterFactory : ILoggerRowViewItemPresenterFactory
    {
        #region Properties

        ///<summary>
        ///Gets or sets the view item presenter factory.
        ///</summary>
        ///<value>
        ///The view item presenter factory.
        ///</value>
        private IViewItemPresenterFactory ViewItemPresenterFactory { get; set; }


        ///<summary>
        ///Gets or sets the current time mode.
        ///</summary>
        ///<value>
        ///The current time mode.
        ///</value>
        private TimeMode CurrentTimeMode { get; set; }


        ///<summary>
        ///Gets or sets the width of the details column.
        ///</summary>
        ///<value>
        ///The width of the details column.
        ///</value>
        private int DetailsColumnWidth { get; set; }


        #region PositionGlobalizationOperation
        ///<summary>
        ///Gets or sets the position globalization operation.
        ///</summary>
        ///<value>
        ///The position globalization operation.
        ///</value>
        private IDbPositionGlobalizationProcessor PositionGlobalizationOperation { get; set; }
        #endregion

        #endregion

        #region Constructors, Destructors

        ///<summary>
        ///Initializes a new instance of the <see cref="LoggerRowViewItemPresenterFactory"/> class.
        ///</summary>
        ///<param name="viewItemPresenterFactory">The view item presenter factory.</param>
        ///<param name="currentTimeMode">The current time mode.</param>
        ///<param name="detailsColumnWidth">Width of the details column.</param>
        ///<param name="positionGlobalizationOperation">The position globalization operation.</param>
        public LoggerRowViewItemPresenterFactory(
            IViewItemPresenterFactory viewItemPresenterFactory, 
            TimeMode currentTimeMode,
            int detailsColumnWidth,
            IDbPositionGlobalizationProcessor positionGlobalizationOperation)
        {
            this.ViewItemPresenterFactory = viewItemPresenterFactory;
            this.CurrentTimeMode = currentTimeMode;
            this.DetailsColumnWidth = detailsColumnWidth;
            this.PositionGlobalizationOperation = positionGlobalizationOperation;
        }
        #endregion

        #region Public methods
        ///<summary>
        ///Creates the log view item presenter based on the specified log event container.
        ///</summary>
        ///<param name="tableRowViewItem">The view item that represents the log table row.</param>
        ///<param name="logEventContainer">The log event container containing information used to configure the view item.</param>
        ///<returns>
        ///The view item presenter.
        ///</returns>
        public IViewItemPresenter CreateViewItemPresenter(ITableRowViewItem tableRowViewItem, ILogEventContainer logEventContainer)
		{
			// Each case below pairs the presenter kind with the event type and casts the container
			// to the interface that matches it. A container whose EventType disagrees with its
			// real type reaches InitializeViewItemPresenter as null.
			var type = logEventContainer.EventType;

            switch(type)
			{
			    case LoggerEventType.TestStarted:
				    {
                        ILogTestStartedEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogTestStartedEventContainerViewItemPresenter(tableRowViewItem, this.CurrentTimeMode);
                        this.InitializeViewItemPresenter(presenter, logEventContainer as ILogTestStartedEventContainer);
					    return presenter;
				    }
			    case LoggerEventType.TestStopped:
				    {
                        ILogTestStoppedEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogTestStoppedEventContainerViewItemPresenter(tableRowViewItem, this.CurrentTimeMode);
                        this.InitializeViewItemPresenter(presenter, logEventContainer as ILogTestStoppedEventContainer);
					    return presenter;
				    }
			    case LoggerEventType.SystemPowerFailure:
				    {
                        ILogPowerFailureEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogPowerFailureEventContainerViewItemPresenter(tableRowViewItem, this.CurrentTimeMode);
                        this.InitializeViewItemPresenter(presenter, logEventContainer as ILogPowerFailureEventContainer);
					    return presenter;
				    }
                case LoggerEventType.Alarm:
				    {
				        // Alarm, Counter, RateErrorThresholdCrossing and Sdt rows also get the
				        // position globalization processor, so a null processor passed to the
				        // constructor reaches only these rows.
				        ILogAlarmEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogAlarmEventContainerViewItemPresenter(tableRowViewItem, this.PositionGlobalizationOperation, this.CurrentTimeMode);
				        this.InitializeViewItemPresenter(presenter, logEventContainer as ILogAlarmEventContainer);
					    return presenter;
				    }
			    case LoggerEventType.Counter:
				    {
                        // Only counter rows use the details column width fixed at construction, so
                        // a width change needs a new factory.
                        ILogCounterEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogCounterEventContainerViewItemPresenter(
                            tableRowViewItem, this.PositionGlobalizationOperation, this.CurrentTimeMode, this.DetailsColumnWidth);
					    this.InitializeViewItemPresenter(presenter, logEventContainer as ILogCounterEventContainer);
					    return presenter;
				    }
			    case LoggerEventType.RateErrorThresholdCrossed:
				    {
					    ILogRateErrorThresholdCrossedEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogRateErrorThresholdCrossedEventContainerViewItemPresenter(
					        tableRowViewItem, this.PositionGlobalizationOperation, this.CurrentTimeMode);
					    this.InitializeViewItemPresenter(presenter, logEventContainer as ILogRateThresholdCrossedEventContainer);
					    return presenter;
				    }
			    case LoggerEventType.Sdt:
				    {
					    ILogSdtEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogSdtEventContainerViewItemPresenter(
					        tableRowViewItem, this.PositionGlobalizationOperation, this.CurrentTimeMode);
					    this.InitializeViewItemPresenter(presenter, logEventContainer as ILogSdtEventContainer);
					    return presenter;
				    }
                // These four event types have no container interface of their own. They share the
                // generic presenter with a fresh value translator per row, and are initialized
                // with the uncast container.
                case LoggerEventType.CommandExecution:     
                case LoggerEventType.Comment:
                case LoggerEventType.CommandOffsetExecution:
                case LoggerEventType.Message:
				    {
                        ILogEventContainerViewItemPresenter presenter = this.ViewItemPresenterFactory.CreateLogEventContainerViewItemPresenter(
                            tableRowViewItem, this.CurrentTimeMode, new ValueTranslatorLogEventContainer());
                        this.InitializeViewItemPresenter(presenter, logEventContainer);
					    return presenter;
				    }
			    // Any event type not listed above is rejected with NotSupportedException, so a new
			    // LoggerEventType value must get its own case here.
			    default:
                    Guard.Throw(new NotSupportedException("This type of log event is not supported: " + logEventContainer.EventType));
                    return null; // code will never reach this point
            }
		}


        ///<summary>
        ///Destroys the log view item presenter.
        ///</summary>
        ///<param name="viewItemPresenter">The view item presenter.</param>
        public void DestroyViewItemPresenter(IViewItemPresenter viewItemPresenter)
		{
            // This only disconnects the view; the presenter is not reused by this factory
            // afterwards.
            viewItemPresenter.DisconnectView();
		}
        #endregion
    }
    #endregion
}
