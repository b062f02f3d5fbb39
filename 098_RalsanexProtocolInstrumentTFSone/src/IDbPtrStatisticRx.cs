/*
 * Received pointer results: an error container per PointerId, the current ushort pointer value and
 * a signed cumulative offset that can go below zero.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbPtrStatisticRx : IDbBaseStatistic, IDbObject
    {
        #region Instance Members

        IDictionary<PointerId, IDbData<IErrorContainer>> Errors
        {get;}


        IDbData<ushort> PtrValue
        {get;}

        IDbData<int> CumulativePtrOffset
        {get;} 

        #endregion
    }


}
