/*
 * Reuses the coupled configuration unchanged, adding only the IDbDs1ConfigurationRx type.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    using System;

    [Serializable]
    public class DbDs1ConfigurationRx:DbDs1ConfigurationCoupled, IDbDs1ConfigurationRx
    {
    }
}
