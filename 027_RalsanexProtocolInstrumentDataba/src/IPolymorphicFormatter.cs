/*
 * Joins the binary and text container contracts and lets callers register or unregister one binary
 * and one text formatter per container Type.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPolymorphicFormatter : IDbBinaryFormatter, IDbTextFormatter
    {
        #region --- Public Methods ---

        void RegisterFormatters(Type containerSerializedByFormatters, IDbBinaryFormatter binaryFormatter, IDbTextFormatter textFormatter);
        void UnregisterFormatters(Type containerSerializedByFormatters);

        #endregion 
    }
    
}
