/*
 * Contract that builds an untyped OTDR graph object from OLM data, a distance unit, an id and a
 * type, and raises an event when a graph is created.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public interface IOlmGraphFactoryService
    {
        object CreateOtdrGraph(Ralsanex.Olm.OlmData olmData, Ralsanex.Kernos.Unit distanceUnit, string id, string type);

        event EventHandler<OlmOtdrGraphEventArgs> OtdrGraphCreated;

    }
}
