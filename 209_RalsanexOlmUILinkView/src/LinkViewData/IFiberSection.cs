/*
 * Describes a fibre section by one read-write length value of type DataEntity.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
  public interface IFiberSection
  {
    DataEntity Length { get; set; }

  }
}
