/*
 * Position flags with one bit per member, so values combine with OR and None means no bit set.
 */
using System;

namespace Ralsanex.Renderer.Olm.Models
{
    [Flags]
    public enum Position
    {
        None = 0,
        Middle = 1 << 0,
        First = 1 << 1,
        Last = 1 << 2,
        MiddleFirst = 1 << 3,
        MiddleLast = 1 << 4
    }
}
