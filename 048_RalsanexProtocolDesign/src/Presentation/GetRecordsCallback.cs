using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the callback method used to get records for a table view.
    /// </summary>
    /// <returns>A list of records for the specified table view</returns>
    public delegate IList<T> GetRecordsCallback<T>();
}
