/*
 * Fetches the endpoints catalog for a key from the catalog API configured in the Settings section,
 * authorizing each request with the configured catalog token key. The raw CatalogResult becomes an
 * EndpointsCatalog only on a success status, and the HTTP message is returned alongside so that
 * callers can inspect the status.
 */
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Microsoft.Extensions.Configuration;

namespace Ralsanex.CalvaVel.App.Services.CatalogApiService
{
    public class CatalogApiService : ICatalogApiService
    {
        private readonly AppConfiguration _configuration;
        private readonly IRequestProvider _requestProvider;

        public CatalogApiService(IRequestProvider requestProvider, IConfiguration configuration)
        {
            _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
            _requestProvider = requestProvider;
        }

        public async Task<JsonObjectResponse<EndpointsCatalog>> GetEndpointsCatalog(string key)
        {
            // The key is appended to ApiCatalogUri as is, with no separator or encoding, so the
            // configured URI must end exactly where the key starts.
            var options = new JsonRequestOptions(_configuration.ApiCatalogUri + key).AuthorizeWithXApiToken(_configuration.ApiCatalogTokenKey);
            using (var _catalogResponse = await _requestProvider.GetAsync<CatalogResult>(options, null))
            {
                EndpointsCatalog catalog = null;
                // On a failed status or a missing message the catalog stays null, but the message
                // is still returned for callers such as EndpointsService.Use to map to an error.
                if (_catalogResponse.ResponseMessage?.IsSuccessStatusCode == true)
                {
                    catalog = new EndpointsCatalog(_catalogResponse.ResponseObject);
                }
                return new JsonObjectResponse<EndpointsCatalog>(_catalogResponse.ResponseMessage, catalog);
            }
        }
    }
}
