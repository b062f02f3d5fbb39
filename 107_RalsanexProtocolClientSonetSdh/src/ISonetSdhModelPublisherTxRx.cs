namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from SonetSdhPresentationModelPublisher, which serves the pages of both directions
    // (its explicit members name IApsViewTxModelProvider and IApsViewRxModelProvider), and from the layout organizer
    // that hands it to every page builder; the feature installer also hands it to the injection and globalization processors.
    public interface ISonetSdhModelPublisherTxRx : ISonetSdhModelPublisherTx, ISonetSdhModelPublisherRx,
        IApsViewModelProvider, IApsViewTxModelProvider, IApsViewRxModelProvider,
        IOhSdhTxModelProvider, IOhSdhRxModelProvider, IOhSonetTxModelProvider, IOhSonetRxModelProvider,
        IOhStm0eTxModelProvider, IOhStm0eRxModelProvider,
        IDbGlobalRsInjectionDependenciesModelProvider, IDbGlobalMsInjectionDependenciesModelProvider,
        IDbGlobalHopInjectionDependenciesModelProvider, IDbGlobalHopTcmInjectionDependenciesModelProvider,
        IDbGlobalLopInjectionDependenciesModelProvider, IDbGlobalLopTcmInjectionDependenciesModelProvider,
        IDbGlobalLopTu3InjectionDependenciesModelProvider, IDbSonetSdhGlobalizationDependenciesModelProvider
    {
    }
}
