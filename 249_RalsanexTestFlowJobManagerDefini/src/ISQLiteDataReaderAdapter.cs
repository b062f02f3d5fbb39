/*
 * Reads query rows forward through Read, giving column values by index or name and resolving names
 * to ordinals.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteDataReaderAdapter : IDisposable
    {
        object this[int i] { get; }

        object this[string name] { get; }

        bool Read();

        void Close();

        int GetOrdinal(string name);

        string GetString(int ordinal);
    }
}
