/*
 * Names the five columns of the connector fail report.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum ConnectorFailReport
	{
		OtdrConnectorFailEventNo,
		OtdrConnectorFailFiberId,
		OtdrConnectorFailLossdB,
		OtdrConnectorFailWavelength,
		OtdrConnectorFailComments
	}
}
