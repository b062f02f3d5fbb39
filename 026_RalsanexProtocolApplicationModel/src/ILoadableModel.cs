/*
 * Disposable model that takes its state from a database object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public interface ILoadableModel : IDisposable
    {
        void Load(IDbObject dbObject);
    }
}
