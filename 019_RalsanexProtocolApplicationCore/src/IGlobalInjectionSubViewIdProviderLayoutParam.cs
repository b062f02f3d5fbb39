/*
 * Layout parameter that maps layer organization IDs to sub-view IDs. Callers add and remove
 * entries by layer ID and read the whole map as a dictionary.
 */
using System.Collections.Generic;



using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionSubViewIdProviderLayoutParam

        : ILayoutParameterProvider

    {

        void AddLayer(OrganizationID layerId, ViewID subViewId);



        void RemoveLayer(OrganizationID layerId);



        IDictionary<OrganizationID, ViewID> GetLayers();

    }

}
