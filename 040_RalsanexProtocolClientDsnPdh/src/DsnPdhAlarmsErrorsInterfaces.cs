using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider for the DS1 alarms and errors
    /// </summary>
    public interface IDS1AlarmsErrorsModelProvider : IDS1AlarmsModelProvider, IDS1ErrorsModelProvider, IModelProvider
    {
        /// <summary>
        /// Redeclared with new because both base interfaces declare Ds1StatisticRxID; one member
        /// here settles which one callers reach through this interface.
        /// </summary>
        new IModelID Ds1StatisticRxID { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }

    /// <summary>
    /// View holding the DS1 alarms and errors
    /// </summary>
    public interface IDS1AlarmsErrorsView : IApplicationViewContent
    {
        ITextViewItem Ds1Title { get; }

        IDS1AlarmsView DS1AlarmsView { get; }

        IDS1ErrorsView DS1ErrorsView { get; }
    }

    /// <summary>
    /// Layout parameters of the DS1 alarms and errors zoom in box
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam DS1ZoomInBoxLayoutParam { get; }
    }

    /// <summary>
    /// Factory for the DS1 alarms and errors condensed presenters
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        DS1AlarmsCondensedPresenter CreateDS1AlarmsCondensedPresenter(IDS1AlarmsView view);

        DS1ErrorsCondensedPresenter CreateDS1ErrorsCondensedPresenter(IDS1ErrorsView view);
    }

    /// <summary>
    /// Zoom in box view of the DS1 alarms and errors
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IDS1AlarmsView DS1AlarmsView { get; }

        IDS1ErrorsView DS1ErrorsView { get; }

        IZoomInBox DS1ZoomBox { get; }
    }

    /// <summary>
    /// Factory for the DS1 alarms and errors zoom in page presenter
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        DS1AlarmsErrorsPresenter CreateDS1AlarmsErrorsPresenter(IDS1AlarmsErrorsView view);
    }

    /// <summary>
    /// Zoom in view of the DS1 alarms and errors
    /// </summary>
    public interface IDS1AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IDS1AlarmsErrorsView DS1AlarmsErrorsView { get; }
    }

    /// <summary>
    /// Model provider for the DS1 alarms
    /// </summary>
    public interface IDS1AlarmsModelProvider : IModelProvider
    {
        IModelID Ds1StatisticRxID { get; }
    }

    /// <summary>
    /// View of the DS1 alarms
    /// </summary>
    public interface IDS1AlarmsView : IApplicationViewContent
    {
        /// <summary>
        /// These three items are passed to the alarms presenter base in the order AIS, OOF, RAI,
        /// not in the order declared here.
        /// </summary>
        IAlarmErrorAppendageViewItem AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem OofAlarmViewItem { get; }
    }

    /// <summary>
    /// Model provider for the DS1 errors
    /// </summary>
    public interface IDS1ErrorsModelProvider : IModelProvider
    {
        IModelID Ds1StatisticRxID { get; }
    }

    /// <summary>
    /// View of the DS1 errors
    /// </summary>
    public interface IDS1ErrorsView : IApplicationViewContent
    {
        /// <summary>
        /// Framing bit and CRC6 items, passed to the errors presenter base in this order.
        /// </summary>
        IAlarmErrorAppendageViewItem FramingBitErrorViewItem { get; }

        IAlarmErrorAppendageViewItem Crc6ErrorViewItem { get; }
    }

    /// <summary>
    /// Model provider for the DS3 alarms and errors
    /// </summary>
    public interface IDS3AlarmsErrorsModelProvider : IDS3AlarmsModelProvider, IDS3ErrorsModelProvider, IModelProvider
    {
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }

    /// <summary>
    /// View holding the DS3 alarms and errors
    /// </summary>
    public interface IDS3AlarmsErrorsView : IApplicationViewContent
    {
        ITextViewItem Ds3Title { get; }

        IDS3AlarmsView DS3AlarmsView { get; }

        IDS3ErrorsView DS3ErrorsView { get; }
    }

    /// <summary>
    /// Layout parameters of the DS3 alarms and errors zoom in box
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInBoxLayoutParam : ILayoutParameterProvider
    {
        IZoomInBoxLayoutParam DS3ZoomInBoxLayoutParam { get; }
    }

    /// <summary>
    /// Factory for the DS3 alarms and errors condensed presenters
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInBoxPresenterFactory : ITypedFactory
    {
        DS3AlarmsCondensedPresenter CreateDS3AlarmsCondensedPresenter(IDS3AlarmsView view);

        DS3ErrorsCondensedPresenter CreateDS3ErrorsCondensedPresenter(IDS3ErrorsView view);
    }

    /// <summary>
    /// Zoom in box view of the DS3 alarms and errors
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInBoxView : IApplicationViewContent
    {
        IDS3AlarmsView DS3AlarmsView { get; }

        IDS3ErrorsView DS3ErrorsView { get; }

        IZoomInBox DS3ZoomBox { get; }
    }

    /// <summary>
    /// Factory for the DS3 alarms and errors zoom in page presenter
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
    {
        DS3AlarmsErrorsDetailedPresenter CreateDS3AlarmsErrorsDetailedPresenter(IDS3AlarmsErrorsView view);
    }

    /// <summary>
    /// Zoom in view of the DS3 alarms and errors
    /// </summary>
    public interface IDS3AlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
    {
        IDS3AlarmsErrorsView DS3AlarmsErrorsView { get; }
    }

    /// <summary>
    /// Model provider for the DS3 alarms
    /// </summary>
    public interface IDS3AlarmsModelProvider : IModelProvider
    {
        IModelID Ds3StatisticRxID { get; }
    }

    /// <summary>
    /// View of the DS3 alarms
    /// </summary>
    public interface IDS3AlarmsView : IApplicationViewContent
    {
        /// <summary>
        /// Passed to the DS3 alarms presenter base in the order AIS, Idle, OOF, RDI.
        /// </summary>
        IAlarmErrorAppendageViewItem AisAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem RdiAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem IdleAlarmViewItem { get; }

        IAlarmErrorAppendageViewItem OofAlarmViewItem { get; }
    }

    /// <summary>
    /// Model provider for the DS3 errors
    /// </summary>
    public interface IDS3ErrorsModelProvider : IModelProvider
    {
        IModelID Ds3StatisticRxID { get; }
    }
}
