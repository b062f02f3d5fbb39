using System.Diagnostics.CodeAnalysis;

using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;

namespace Ralsanex.CalvaVel.App.Services.EndpointsService;
/// <summary>
/// All the possible status <see cref="KeyUseResult"/> you can receive when using <see cref="IEndpointsService.Use"/> method
/// </summary>
public enum KeyUseResult : short
{
    /// <summary>
    /// Success status 
    /// </summary>
    Success,
    /// <summary>
    /// Duplicate status 
    /// </summary>
    Duplicate,
    /// <summary>
    /// NotFound status 
    /// </summary>
    NotFound,
    /// <summary>
    /// Unauthorized status 
    /// </summary>
    Unauthorized,
    /// <summary>
    /// HttpError status 
    /// </summary>
    HttpError,
    /// <summary>
    /// SerializationError status 
    /// </summary>
    SerializationError,
    /// <summary>
    /// AddToHistoryFailed status 
    /// </summary>
    AddToHistoryFailed,
    /// <summary>
    /// UndefinedError status 
    /// </summary>
    UndefinedError,
}

/// <summary>
/// Controls the current <see cref="EndpointsCatalog"/> to use in FMS API 
/// </summary>
public interface IEndpointsService
{
    /// <summary>
    /// Keys history 
    /// </summary>
    /// <returns></returns>
    List<string> GetKeysHistory();

    /// <summary>
    /// Endpoints Catalogs Histoty 
    /// </summary>
    /// <returns></returns>
    List<EndpointsCatalog?> GetEndpointsHistory();

    /// <summary>
    /// Get the current stored key 
    /// </summary>
    /// <returns></returns>
    string GetCurrentKey();

    /// <summary>
    /// Get the current <see cref="EndpointsCatalog"/>
    /// </summary>
    /// <returns></returns>
    EndpointsCatalog? GetCurrentEndpoint();

    /// <summary>
    /// Save the EndpointsCatalogHistory information on device 
    /// </summary>
    void SaveCatalogsHistory();

    /// <summary>
    /// Load the EndpointsCatalogHistory information from device 
    /// </summary>
    void LoadCatalogsHistory();

    /// <summary>
    /// Use an http <paramref name="key"/> to retrieve the 
    /// <see cref="EndpointsCatalog"/> object stored in the FiberSuite Api.
    /// This method is used when CalvaVel starts the authentication process,
    /// and is used to store the urls of the FiberSuite API.
    /// </summary>
    /// <param name="key">FMS API url formatted similarely to CalvaVel's
    /// server backend for authenticating an instance.
    /// </param>
    /// <returns>An <see cref="KeyUseResult"/> which will resulting in either
    /// an addition of the new key, or in certain cases a failure status.
    /// </returns>
    Task<KeyUseResult> Use([NotNull] string key);

    /// <summary>
    /// Fetch the endpoint catalog from the fms api's server via the given http <paramref name="key"/>.
    /// </summary>
    /// <param name="key">Http FMS API formatted url containing base url,
    /// tenant's name, port, and api call type.</param>
    /// <returns>The <see cref="EndpointsCatalog"/> generated from all of
    /// today's occurences if successful serialization occured, or throws
    /// <see cref="InvalidOperationException"/> when it fails.</returns>
    Task<JsonObjectResponse<EndpointsCatalog>?> GetEndpointsCatalog(string key);
}
