/*
 * Declares the database-side contracts for connector settings. Read-side objects (IDbObject)
 * expose values as IDbData or IDbDataValidRange. Matching controllers (IDbObjectController plus
 * IDbObjectProcessor) accept changes only through set-only properties. Presenters push frequency
 * offset units and thresholds into state and alarm view items, and dependency providers hand model
 * IDs and injection controllers to processors. Because of this read/write split, a value such as
 * the Tx frequency offset is read through IDbFrequencyTx and changed through IDbFrequencyTxCtrl.
 * The provider interfaces here are the type arguments of the dependency controllers on
 * IConnectorModelBrowser, and several are folded into the Rx and Tx setup providers.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using ApplicationCore = Ralsanex.Protocol.Application.Core;
using ApplicationModelServices = Ralsanex.Protocol.Application.ModelServices;
using ConnectorsCommon = Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Represents the IDbIncdecSizeObject.
    /// </summary>
    public interface IDbIncdecSizeObject : IDbObject
    {
        /// <summary>
        /// Gets the IncDecSize.
        /// </summary>
        IDbDataValidRange<double> IncDecSize {get;}
    }

    /// <summary>
    /// Represents the IDbIncDecSizeSettingCtrl.
    /// </summary>
    public interface IDbIncDecSizeSettingCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets the IncDecSize.
        /// </summary>
        double IncDecSize {set;}
    }

    /// <summary>
    /// Represents the IDbDataFrequencyOffsetAlarmViewItemPresenter.
    /// </summary>
    public interface IDbDataFrequencyOffsetAlarmViewItemPresenter : ApplicationModelServices.IDbDataStateAlarmViewItemPresenter
    {
        /// <summary>
        /// Sets the FrequencyOffsetUnit.
        /// </summary>
        void SetFrequencyOffsetUnit(ConnectorsCommon.FrequencyOffsetUnit frequencyOffsetUnit);

        /// <summary>
        /// Sets the Thresholds.
        /// </summary>
        void SetThresholds(IDbData<ConnectorsCommon.IFrequencyOffsetContainer> aboveThreshold, IDbData<ConnectorsCommon.IFrequencyOffsetContainer> belowThreshold);
    }

    /// <summary>
    /// Represents the IDbDataFrequencyOffsetViewItemPresenter.
    /// </summary>
    public interface IDbDataFrequencyOffsetViewItemPresenter : ApplicationModelServices.IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Sets the FrequencyOffsetUnit.
        /// </summary>
        void SetFrequencyOffsetUnit(ConnectorsCommon.FrequencyOffsetUnit frequencyOffsetUnit);
    }

    //DB Frequency FR TX TPE
    /// <summary>
    /// Represents the IDbFrequencyTx.
    /// </summary>
    public interface IDbFrequencyTx : IDbObject
    {		
        #region 
        /// <summary>
        /// Only the offset carries a valid range; FrequencyTx has no matching setter on
        /// IDbFrequencyTxCtrl, so through these contracts the Tx frequency itself can be read but
        /// not written.
        /// </summary>
        IDbData<double> FrequencyTx { get; }
        IDbDataValidRange<double> FrequencyOffsetTx { get; }
        IDbData<bool> FrequencyOffsetStatus { get; }

        #endregion 
    }

    /// <summary>
    /// Represents the IDbFrequencyTxCtrl.
    /// </summary>
    public interface IDbFrequencyTxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region 
        /// <summary>
        /// These are set-only, so a caller cannot read a value back through this controller and
        /// must use the IDbFrequencyTx object to get the current offset and status.
        /// </summary>
        double FrequencyOffsetTx {set;}
        bool FrequencyOffsetStatus {set;}
        #endregion 
    }

    //DB Frequency FR RX TPE
    /// <summary>
    /// Represents the IDbFrequencyRx.
    /// </summary>
    public interface IDbFrequencyRx : IDbObject
    {		
        #region 
        /// <summary>
        /// Rx exposes both a stored and a live value for the frequency and for its offset, and
        /// every member here is get-only.
        /// </summary>
        IDbData<double> FrequencyRx { get; }
        IDbData<double> LiveFrequencyRx { get; }
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> FrequencyOffsetRx { get; }
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> LiveFrequencyOffsetRx { get; }
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> FrequencyNegativeOffsetRx { get; }
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> FrequencyPositiveOffsetRx { get; }
        /// <summary>
        /// These two thresholds have the same IDbData&lt;IFrequencyOffsetContainer&gt; type that
        /// SetThresholds on IDbDataFrequencyOffsetAlarmViewItemPresenter accepts, so they can be
        /// passed to it unchanged.
        /// </summary>
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> FrequencyOffsetAboveThreshold { get; }
        IDbData<ConnectorsCommon.IFrequencyOffsetContainer> FrequencyOffsetBelowThreshold { get; }
        #endregion 
    }

    /// <summary>
    /// Represents the IDbConnectorInterfaceNameGlobalizationProcessor.
    /// </summary>
    public interface IDbConnectorInterfaceNameGlobalizationProcessor : IDbObjectProcessor
    {		
        #region 
        /// <summary>
        /// There is one read-only caption string per interface name. The same processor type is
        /// handed out by IConnectorFeatureAdaptiveContent,
        /// IConnectorFeatureAdaptiveContentModelProvider, IConnectorSetupModelProvider and
        /// IConnectorModelBrowser.
        /// </summary>
        string E4Caption { get; }
        string E3Caption { get; }
        string E2Caption { get; }
        string E1Caption { get; }
        string Ds3Caption { get; }
        string Ds1Caption { get; }
        #endregion 
    }

    /// <summary>
    /// Represents the IDbElectFrequencyRxModelDependenciesProvider.
    /// </summary>
    public interface IDbElectFrequencyRxModelDependenciesProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        /// <summary>
        /// This has the same name and type as the member on IConnectorRxStatisticModelProvider;
        /// since IConnectorRxSetupModelProvider inherits both, one public property on an
        /// implementing class satisfies both.
        /// </summary>
        ApplicationModelServices.IModelID ElectricalConnectorStatisticRxID { get; }
    }

    /// <summary>
    /// Represents the IDbOptFrequencyRxModelDependenciesProvider.
    /// </summary>
    public interface IDbOptFrequencyRxModelDependenciesProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        /// <summary>
        /// This follows the electrical Rx provider, with a single statistic model ID and no
        /// controller.
        /// </summary>
        ApplicationModelServices.IModelID OpticalConnectorStatisticRxID { get; }
    }

    /// <summary>
    /// Represents the IDbElectFrequencyTxModelDependenciesProvider.
    /// </summary>
    public interface IDbElectFrequencyTxModelDependenciesProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        /// <summary>
        /// Unlike the Rx providers, the Tx providers add an injection model ID and the injection
        /// controller alongside the statistic ID.
        /// </summary>
        ApplicationModelServices.IModelID ElectricalConnectorStatisticTxID { get; }
        ApplicationModelServices.IModelID ElectricalConnectorInjectionTxID { get; }
        ConnectorsCommon.IDbElecConnInjectionCtrl ElectricalConnectorInjectionTxCtrl { get; }
    }

    /// <summary>
    /// Represents the IDbOptFrequencyTxModelDependenciesProvider.
    /// </summary>
    public interface IDbOptFrequencyTxModelDependenciesProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        ApplicationModelServices.IModelID OpticalConnectorStatisticTxID { get; }
        ApplicationModelServices.IModelID OpticalConnectorInjectionTxID { get; }
        ConnectorsCommon.IDbOpConnInjectionCtrl OpticalConnectorInjectionTxCtrl { get; }
    }

    /// <summary>
    /// Represents the IDbConnectorsGlobalizationDependenciesModelProvider.
    /// </summary>
    public interface IDbConnectorsGlobalizationDependenciesModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        /// <summary>
        /// IsDualRx is get-only here but set-only on IConnectorModelPublisherConfiguration; both
        /// publishers inherit the two interfaces, so one property with both accessors can back
        /// them.
        /// </summary>
        ApplicationCore.IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; }
        bool IsDualRx { get; }
        Ralsanex.Protocol.Instrument.TFInterfaceTypes.IInterfaceCapabilities InterfaceCapabilities { get; }
    }
    
    /// <summary>
    /// Represents the IDbGlobalElecConnInjectionDependenciesModelProvider.
    /// </summary>
    public interface IDbGlobalElecConnInjectionDependenciesModelProvider : ApplicationCore.IInjectionProcessorDependenciesModelProvider
    {
        /// <summary>
        /// The electrical variant also carries InterfaceSetupTxID, which the optical variant does
        /// not.
        /// </summary>
        ApplicationModelServices.IModelID ElectricalConnectorInjectionID { get; }
        ConnectorsCommon.IDbElecConnInjectionCtrl ElectricalConnectorInjectionOperation { get; }        
        ApplicationModelServices.IModelID InterfaceSetupTxID { get; }
    }

    /// <summary>
    /// Represents the IDbGlobalOptConnInjectionDependenciesModelProvider.
    /// </summary>
    public interface IDbGlobalOptConnInjectionDependenciesModelProvider : ApplicationCore.IInjectionProcessorDependenciesModelProvider
    {
        ApplicationModelServices.IModelID OpticalConnectorInjectionID { get; }
        ConnectorsCommon.IDbOpConnInjectionCtrl OpticalConnectorInjectionOperation { get; }
    }
    
    /// <summary>
    /// Represents the IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider.
    /// </summary>
    public interface IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider : ApplicationCore.IGlobalErrorAlarmInjectionLayerConfigurationModelProvider
    {
        /// <summary>
        /// This has the same three members as IDbGlobalElecConnInjectionDependenciesModelProvider
        /// but sits on the global error/alarm injection layer base, so one class can serve both
        /// contracts with a single set of properties.
        /// </summary>
        ApplicationModelServices.IModelID ElectricalConnectorInjectionID { get; }
        ConnectorsCommon.IDbElecConnInjectionCtrl ElectricalConnectorInjectionOperation { get; }        
        ApplicationModelServices.IModelID InterfaceSetupTxID { get; }
    }
}
