using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the callback method used to get a list of objects which will be filtered by a view.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="filterObjectList">The filter Object List</param>
    public delegate void FilteredObjectListGetterCallback<T>(out IEnumerable<T> filterObjectList);
}
