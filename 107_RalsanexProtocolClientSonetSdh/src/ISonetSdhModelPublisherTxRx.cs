namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from SonetSdhPresentationModelPublisher, which serves the pages of both directions
    // (its explicit members name IApsViewTxModelProvider and IApsViewRxModelProvider), and from the layout organizer
    // that hands it to every page builder; the feature installer also hands it to the injection and globalization processors.
    public interface ISonetSdhModelPublisherTxRx : ISonetSdhModelPublisherTx, ISonetSdhModelPublisherRx,
        IApsViewModelProvider, IApsViewTxModelProvider, IApsViewRxModelProvider, IHopLopCoupledInterfaceConfigurationModelProvider,
        IOhSdhTxModelProvider, IOhSdhRxModelProvider, IOhSonetTxModelProvider, IOhSonetRxModelProvider,
        IOhStm0eTxModelProvider, IOhStm0eRxModelProvider,
        IDbGlobalRsInjectionDependenciesModelProvider, IDbGlobalMsInjectionDependenciesModelProvider,
        IDbGlobalHopInjectionDependenciesModelProvider, IDbGlobalHopTcmInjectionDependenciesModelProvider,
        IDbGlobalLopInjectionDependenciesModelProvider, IDbGlobalLopTcmInjectionDependenciesModelProvider,
        IDbGlobalLopTu3InjectionDependenciesModelProvider, IDbSonetSdhGlobalizationDependenciesModelProvider,
        // The model providers of the feature's pages, report sections and presenters made by its typed factories.
        IHopAlarmsErrorsZoomInBoxModelProvider, ILopAlarmsErrorsZoomInBoxModelProvider, IRsMsAlarmsErrorsModelProvider,
        IRsGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IMsGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IHopGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IHopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        ILopGlobalErrorAlarmInjectionLayerConfigurationModelProvider, ILopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        ILopTu3GlobalErrorAlarmInjectionLayerConfigurationModelProvider, ISectionRsPerformanceMonitoringModelProvider,
        ILineMsPerformanceMonitoringModelProvider, IHopPerformanceMonitoringModelProvider, ILopPerformanceMonitoringModelProvider,
        IPointerAdjustModelProvider, IPointerAdjustControlRxModelProvider,
        IPointerAdjustControlTxManualModelProvider, IPointerAdjustControlTxSequenceGraphModelProvider,
        ISonetSdhFeatureAdaptiveContentModelProvider, ITracesLabelsSetupReportSectionModelProvider, ITracesLabelsResultReportSectionModelProvider,
        ISonetSdhHopLopCoupledInterfaceConfigurationReportSectionReportModelProvider, ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider,
        ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider, ISonetSdhSectionLineRsMsAlarmsReportModelProvider,
        ISonetSdhSectionLineRsMsErrorsReportModelProvider, ISonetSdhStsAuAlarmsReportModelProvider, ISonetSdhStsAuErrorsReportModelProvider,
        ISonetSdhVtTuAlarmsReportModelProvider, ISonetSdhVtTuErrorsReportModelProvider
    {
        // The members that several of the bases above declare, named once here for the publishers' callers (052).
        new Ralsanex.Protocol.Application.ModelServices.IModelID HopStatisticRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID RsStatisticRxID { get; }
        Ralsanex.Protocol.Application.ModelServices.IModelID MsStatisticRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmConfigurationRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID HopTcmStatisticRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID LopStatisticRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmConfigurationRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID LopTcmStatisticRxID { get;}
        new Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupRxID { get; }
        new Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupTxID { get; }

    }
}
