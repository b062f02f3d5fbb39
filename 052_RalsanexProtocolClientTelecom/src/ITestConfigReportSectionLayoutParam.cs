/*
 * Layout parameter for the test configuration report section, carrying only the transmit SONET/SDH
 * mode.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ITestConfigReportSectionLayoutParam :
		ILayoutParameterProvider
	{
		SonetSdhMode SonetSdhModeTx { get; }
	}
}
