namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Method used for generic update of global protocol context data 
    /// </summary>
    public delegate void LocalDataUpdateDelegate();
}
