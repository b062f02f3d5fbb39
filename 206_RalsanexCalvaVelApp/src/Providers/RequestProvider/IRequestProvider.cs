using Ralsanex.CalvaVel.App.Models.Http;
using System.Net.Http;
using System.Net.Http.Json;

namespace Ralsanex.CalvaVel.App.Providers.RequestProvider;

/// <summary>
/// Supplies the platform's own HttpMessageHandler, letting the HTTP client use the native network
/// stack on each platform.
/// </summary>
public interface INativeHttpMessageHandlerProvider
{
    /// <summary>
    /// Returns the handler that the request provider's HttpClient is built on.
    /// </summary>
    HttpMessageHandler Get();
}

/// <summary>
/// Interface for managing the device's orientation programmatically. 
/// </summary>
public interface INativeOrientationProvider
{
    /// <summary>
    /// Changes the device orientation to Landscape. 
    /// </summary>
    void EnableRotation();

    /// <summary>
    /// Changes the device orientation to Portrait. 
    /// </summary>
    void DisableRotation();

    /// <summary>
    /// Gets the current device orientation. 
    /// </summary>
    /// <returns>Current device orientation.</returns>
    DeviceOrientation GetOrientation();
}

/// <summary>
/// Landscape is the default value, so an uninitialised DeviceOrientation reads as Landscape, not
/// Portrait.
/// </summary>
public enum DeviceOrientation
{
    /// <summary>
    /// Value zero. Portrait follows as one.
    /// </summary>
    Landscape = 0,
    Portrait
}

/// <summary>
/// JSON HTTP client used by the API services. Each call returns a JsonObjectResponse wrapper rather
/// than a bare result.
/// </summary>
public interface IRequestProvider
{
    /// <summary>
    /// When customDeserializer is given, it receives the raw body, which may be null, in place of
    /// the default JSON deserialization.
    /// </summary>
    Task<JsonObjectResponse<TResult>> GetAsync<TResult>(JsonRequestOptions request, Func<string?, TResult>? customDeserializer = null) where TResult : class;

    /// <summary>
    /// Same deserialization rule as GetAsync. The body comes from the request options.
    /// </summary>
    Task<JsonObjectResponse<TResult>> PostAsync<TResult>(JsonRequestOptions request, Func<string?, TResult>? customDeserializer = null) where TResult : class;

    /// <summary>
    /// Same deserialization rule as GetAsync.
    /// </summary>
    Task<JsonObjectResponse<TResult>> PatchAsync<TResult>(JsonRequestOptions request, Func<string?, TResult>? customDeserializer = null) where TResult : class;

    /// <summary>
    /// Perform a generic request to the <see
    /// cref="JsonRequestOptions.Url"/> with the <see
    /// cref="HttpMethod"/> and <see cref="HttpContent"/> provided in <see
    /// cref="JsonRequestOptions"/>
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="request"></param>
    /// <param name="customDeserializer">Allow custom deserialization by providing a function to do so.</param>
    /// <returns></returns>
    /// <exception cref="HttpRequestException"></exception>
    Task<JsonObjectResponse<TResult>> SendAsync<TResult>(JsonRequestOptions request, Func<string?, TResult>? customDeserializer = null) where TResult : class;
}
