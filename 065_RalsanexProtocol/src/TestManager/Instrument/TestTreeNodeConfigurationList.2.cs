namespace Ralsanex.Protocol.TestManager.Instrument
{
}
