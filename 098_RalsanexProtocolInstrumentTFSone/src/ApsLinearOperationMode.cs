namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Linear APS operation mode.
    /// </summary>
    public enum ApsLinearOperationMode
    {
        AnnexAUnidirectional,
        AnnexAUnidirectionalWithSwitchMessages,
        BiDirectional1PlusOne,
        BiDirectional1PlusOneWithSwitchMessages,
        BiDirectional1To1,
        BiDirectional1To1WithSwitchMessages,
        BiDirectional1To1With1PlusOneSwitchMessageSent,
        BiDirectional1To1With1PlusOneSwitchMessagesSentAndReceived
    }
}
