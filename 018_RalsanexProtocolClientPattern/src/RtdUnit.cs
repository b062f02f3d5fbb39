/*
 * Unit choice for RtdUnit values; ms is 0 and the default, us is 1.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    public enum RtdUnit
    {
        ms = 0,
        us = 1
    }
}
