/*
 * Holds the twelve text view items for one end's statistic readings: Ec, Es, Ses, Efs, Uas, Esr,
 * Sesr, Bbe, Bber, Sep, Sepi and Dm; every property is settable, so items can be assigned after
 * construction.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IEpmsViewItemGroup
  {
    ITextViewItem EcViewItem { get; set; }

    ITextViewItem EsViewItem { get; set; }

    ITextViewItem SesViewItem { get; set; }

    ITextViewItem EfsViewItem { get; set; }

    ITextViewItem UasViewItem { get; set; }

    ITextViewItem EsrViewItem { get; set; }

    ITextViewItem SesrViewItem { get; set; }

    ITextViewItem BbeViewItem { get; set; }

    ITextViewItem BberViewItem { get; set; }

    ITextViewItem SepViewItem { get; set; }

    ITextViewItem SepiViewItem { get; set; }

    ITextViewItem DmViewItem { get; set; }
  }
}
