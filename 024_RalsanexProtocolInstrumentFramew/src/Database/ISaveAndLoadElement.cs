/*
 * Declares a save-and-load tree node. It maps its object IDs to text formatters and lists child
 * nodes. It applies a map of values, holds an immediate-update flag, and stores or retrieves
 * common data through the whiteboard service. SaveAndLoadCapability offers include or exclude.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface ISaveAndLoadElement
    {
        IDictionary<IDbObjectID, IDbObjectTextFormatter> GetDbObjectIdAndFormatter();
        IList<ISaveAndLoadElement> GetSubElement();
        void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply);
        bool IsImmediateUpdate { get; set;}
        void StoreCommonData(IWhiteboardService storageService);
        void RetrieveCommonData(IWhiteboardService retrievalService);
    }

    public enum SaveAndLoadCapability
    { Include, Exclude };
}
