/*
 * Contract for drawing an element's diagnosed state into a rectangle on a Graphics surface.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
  internal interface IDiagnosed
  {
    void DesignDiagnosed(Graphics graphics, Rectangle clientSize);
  }
}
