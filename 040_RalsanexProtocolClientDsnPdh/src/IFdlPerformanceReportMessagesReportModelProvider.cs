/*
 * Supplies the one model ID that holds DS1 FDL receive statistics.
 */
#region
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFdlPerformanceReportMessagesReportModelProvider : IModelProvider
  {
    IModelID Ds1FdlStatisticRxID { get; }    
  }
}
