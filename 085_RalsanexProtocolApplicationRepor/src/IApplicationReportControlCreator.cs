using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The IApplicationReportControlCreator interface is to be implemented by concerete control creator classes that split up the the creation of for instance various xml detail report-parts according to the SRP design pattern.</summary>
    /// <typeparam name="TFactoryProvider">The IApplicationReportControlFactoryProvider implementation to provide the concrete application report control factory.</typeparam>
    public interface IApplicationReportControlCreator<TFactoryProvider>
        where TFactoryProvider: IApplicationReportControlFactoryProvider
    {
        /// <summary>This method creates and registers the composite application report controls owned by the implementing class.</summary>
        /// <param name="factoryProvider">The report control factory provider to use for this method call.</param>
        void CreateAndRegisterApplicationReportControls(TFactoryProvider factoryProvider);
    }
}
