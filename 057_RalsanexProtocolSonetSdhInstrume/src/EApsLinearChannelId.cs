/*
 * Sixteen channel ids from 0 to 15, with each name ending in its own value. The lines are in text
 * sort order (0, 1, 10 to 15, 2 to 9), not numeric order.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid attribute gives the enum a fixed identity in the COM type library.
    /// </summary>
    [Guid("7812740F-8287-42FB-BAA8-447FB522507F")]
    public enum EApsLinearChannelId
    {
        ApsLinearChannelId_0 = 0,
        ApsLinearChannelId_1 = 1,
        ApsLinearChannelId_10 = 10,
        ApsLinearChannelId_11 = 11,
        ApsLinearChannelId_12 = 12,
        ApsLinearChannelId_13 = 13,
        ApsLinearChannelId_14 = 14,
        ApsLinearChannelId_15 = 15,
        ApsLinearChannelId_2 = 2,
        ApsLinearChannelId_3 = 3,
        ApsLinearChannelId_4 = 4,
        ApsLinearChannelId_5 = 5,
        ApsLinearChannelId_6 = 6,
        ApsLinearChannelId_7 = 7,
        ApsLinearChannelId_8 = 8,
        ApsLinearChannelId_9 = 9
    }
}
