/*
 * Enables or disables the graphic and summary tabs independently.
 */
using System;

namespace Ralsanex.Otdr.F200.UI.Service
{
    public interface IGraphicWorkZone
    {
        void EnableGraphicTab(Boolean enable);
        void EnableSummaryTab(Boolean enable);
    }
}
