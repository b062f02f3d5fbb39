/*
 * Layout that defines entries in a map from view IDs to shared UI item managers.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.UI.Framework;



namespace Ralsanex.Protocol.Application.Core
{
    public interface ISharedUILayout
    {
        /// <summary>
        /// Because the map is passed by ref, the implementation may replace the caller's dictionary
        /// as well as fill it.
        /// </summary>
        void Definelayout(ref Dictionary<ViewID, ISharedUIItemManager> sharedUIItemManagers);
    }
}
