/*
 * Contract for drawing an element's status; every detail it needs is passed in as a parameter:
 * type, location, direction, text, splitter and custom-element flags, raw custom data and the
 * Status.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
  internal interface IVerdict
  {
    void DesignStatus(Graphics graphics,
      ElementType type,
      Rectangle clientSize,
      ElementLocation elementLocation,
      string textToDraw,
      Direction direction,
      bool twoByNSplitter,
      bool differentType,
      bool allElementReverted,
      bool isCustomElement,
      byte[] customElementData,
      bool isUnbalancedSplitterPassThru, Status linkElementStatus);
  }
}
