/*
 * Multi-lane laser on/off view: one boolean item per lane, two all-lane boolean items (All and
 * AllLanes), and a method setting how many lane items to show.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IMultiLaneLaserOnOffView : IApplicationViewContent
    {
        IList<IBooleanViewItem> LaserLane { get; }
        IBooleanViewItem All { get; }
        IBooleanViewItem AllLanes { get; }
        void SetMultiLaneLaserLanesNumberToDisplay(int numberOfLanes);
    }
}
