/*
 * Declares a lookup of the endpoints catalog by key; the returned response may be null.
 */
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;

namespace Ralsanex.CalvaVel.App.Services.CatalogApiService;

public interface ICatalogApiService
{
    Task<JsonObjectResponse<EndpointsCatalog>?> GetEndpointsCatalog(string key);
}
