/*
 * Two states of a trace's fore color: Mismatch, which is 0, and Normal, which is 1.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal enum TraceForeColor
    {
        Mismatch = 0,
        Normal = 1
    }
}
