using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  /// <summary>
  /// The view items of one column (an end of a port) of an EPMS screen, built for the standard the
  /// screen is laid out for; the screen sets the items its standard shows.
  /// </summary>
  public class EpmsViewItem : IEpmsViewItemGroup
  {
    public EpmsViewItem(EpmsStandard standard)
    {
      Standard = standard;
    }

    public EpmsStandard Standard { get; private set; }

    public ITextViewItem EcViewItem { get; set; }

    public ITextViewItem EsViewItem { get; set; }

    public ITextViewItem SesViewItem { get; set; }

    public ITextViewItem EfsViewItem { get; set; }

    public ITextViewItem UasViewItem { get; set; }

    public ITextViewItem EsrViewItem { get; set; }

    public ITextViewItem SesrViewItem { get; set; }

    public ITextViewItem BbeViewItem { get; set; }

    public ITextViewItem BberViewItem { get; set; }

    public ITextViewItem SepViewItem { get; set; }

    public ITextViewItem SepiViewItem { get; set; }

    public ITextViewItem DmViewItem { get; set; }
  }
}
