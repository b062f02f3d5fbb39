/*
 * Sends JSON HTTP requests and turns the replies into typed results. GetAsync, PostAsync and
 * PatchAsync only set the verb and pass the request to SendAsync. SendAsync runs the send through
 * the request's own Polly policy, or through a default one that retries once on an exception and
 * then falls back to a null response. It logs 4xx and 5xx replies and returns no result for a
 * failed status. Otherwise it builds the result with a custom deserializer, as raw text, or with
 * Newtonsoft and the shared settings.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Ralsanex.CalvaVel.App.Services.DiagnosticsService;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Polly;
using System.Net;
using System.Security.Authentication;

namespace Ralsanex.CalvaVel.App.Providers.RequestProvider;

[ExcludeFromCodeCoverage]
public class RequestProvider : IRequestProvider
{
	private readonly HttpClient _httpClient;
	private readonly JsonSerializerSettings _serializerSettings;
	/// <summary>
	/// This counts retries after the first attempt, so a send under the default policy is tried at
	/// most twice.
	/// </summary>
	private const int retryNumber = 1;

	private readonly IDiagnosticsService _diagnosticsService;

	public RequestProvider(IDiagnosticsService diagnosticsService)
	{
		_httpClient = CreateHttpClient();
		_diagnosticsService = diagnosticsService;
		// Properties are named in camelCase and dates are handled as UTC, and null-valued
		// properties are left out when serializing.
		_serializerSettings = new JsonSerializerSettings
		{
			ContractResolver = new CamelCasePropertyNamesContractResolver(),
			DateTimeZoneHandling = DateTimeZoneHandling.Utc,
			NullValueHandling = NullValueHandling.Ignore,
		};
		// Enums are written by name, and integer values are still accepted when reading.
		_serializerSettings.Converters.Add(new StringEnumConverter { AllowIntegerValues = true });
	}

	public async Task<JsonObjectResponse<TResult>> GetAsync<TResult>(JsonRequestOptions request, Func<string, TResult> customDeserializer = null)
		where TResult : class
	{
		// This overwrites any verb already set on the options.
		request.Method = System.Net.Http.HttpMethod.Get;
		return await SendAsync<TResult>(request, customDeserializer);
	}

	public async Task<JsonObjectResponse<TResult>> PostAsync<TResult>(JsonRequestOptions request, Func<string, TResult> customDeserializer = null) where TResult : class
	{
		request.Method = System.Net.Http.HttpMethod.Post;
		return await SendAsync<TResult>(request, customDeserializer);
	}

	public async Task<JsonObjectResponse<TResult>> PatchAsync<TResult>(JsonRequestOptions request, Func<string, TResult> customDeserializer = null) where TResult : class
	{
		request.Method = System.Net.Http.HttpMethod.Patch;
		return await SendAsync<TResult>(request, customDeserializer);
	}

	public async Task<JsonObjectResponse<TResult>> SendAsync<TResult>(JsonRequestOptions request, Func<string, TResult> customDeserializer = null) where TResult : class
	{
		TResult? result = default(TResult);

		// AsMessage is called inside the delegate so each attempt builds a fresh
		// HttpRequestMessage, because HttpClient refuses to send the same message twice.
		HttpResponseMessage response = await (request.ResiliencyPolicy ?? MakeDefaultResiliencyPolicy(request)).ExecuteAsync(
			async (cancellationToken) => await _httpClient.SendAsync(request.AsMessage(), cancellationToken),
			request.CancellationToken
			);

		// A cancelled send is swallowed by the retry and fallback, so cancellation is surfaced
		// here before a null response is treated as a network failure.
		request.CancellationToken.ThrowIfCancellationRequested();

		if (response == null)
		{
			// This is reached when the default fallback replaced a final exception. For example, a
			// send that throws twice is tracked twice, and the caller then gets neither a response
			// nor a result.
			return new JsonObjectResponse<TResult>(null, null);
		}

		// Cancellation is checked again after a response arrives; a cancelled send ends up in the
		// retry and fallback path first.
		request.CancellationToken.ThrowIfCancellationRequested();

		string readContentStr = await response.Content.ReadAsStringAsync();

		// Any code from 400 to 599, such as 404 or 503, is tracked before the body is handled.
		if (response.StatusCode >= HttpStatusCode.BadRequest && (int)response.StatusCode < 600)
		{
			_diagnosticsService.TrackError(new ResponseApiErrorException(response.StatusCode.ToString()), new Dictionary<string, string> { { "request", JsonConvert.SerializeObject(request) } });
		}

		if (!response.IsSuccessStatusCode)
		{
			
				// The body already read is not deserialized, so callers must check the status on
				// the response.
				return new JsonObjectResponse<TResult>(response, default(TResult));
			
		}

		// An empty body leaves the result null even on a 2xx reply, such as 204.
		if (!string.IsNullOrEmpty(readContentStr) && readContentStr.Length > 0)
		{
			if (customDeserializer != null)
			{
				result = customDeserializer.Invoke(readContentStr);
			}
			else
			{
				// For string results the body is passed through without parsing.
				if (typeof(TResult) == typeof(string))
				{
					result = readContentStr as TResult;
				}
				else
				{
					// Deserialization runs on the thread pool, off the caller's context.
					result = await Task.Run(() => JsonConvert.DeserializeObject<TResult>(readContentStr, _serializerSettings));
				}
			}
		}

		return new JsonObjectResponse<TResult>(response, result);
	}

	private IAsyncPolicy<HttpResponseMessage> MakeDefaultResiliencyPolicy(JsonRequestOptions request)
	{
		// Each failed attempt and the final fallback are logged with the request serialized as
		// JSON.
		return CreateResiliencePolicy(onRetry: (exception, retries) =>
		{
			_diagnosticsService.TrackError(exception.Exception!, new Dictionary<string, string> { { "request", JsonConvert.SerializeObject(request) } });
		},
		onFallbackAsync: result =>
		{
			_diagnosticsService.TrackError(result?.Exception, new Dictionary<string, string> { { "request", JsonConvert.SerializeObject(request) } });

			// An authentication failure in the inner exception is rethrown from the fallback, so
			// it reaches the caller instead of becoming a null response.
			if (result?.Exception.InnerException is AuthenticationException)
			{
				throw result.Exception;
			}

			return Task.CompletedTask;
		});
	}

	private HttpClient CreateHttpClient()
	{
		return new HttpClient();
	}

	private IAsyncPolicy<HttpResponseMessage> CreateResiliencePolicy(
		Action<DelegateResult<HttpResponseMessage>, int>? onRetry = null,
		Func<DelegateResult<HttpResponseMessage>, Task>? onFallbackAsync = null)
	{
		onRetry ??= (_, __) => { }; // do nothing by default
		onFallbackAsync ??= _ => Task.CompletedTask; // do nothing by default

		// This policy handles only exceptions, not HTTP results, so a 500 reply passes through
		// both policies unchanged.
		var fallbackPolicy = Policy<HttpResponseMessage>
			.Handle<Exception>()
			.FallbackAsync(fallbackValue: null!, onFallbackAsync: onFallbackAsync);

		// The fallback wraps the retry, so it sees an exception only after the retry has given up.
		return Policy.WrapAsync
		(
			fallbackPolicy,
			Policy<HttpResponseMessage>
				.Handle<Exception>()
				.RetryAsync(retryNumber, onRetry)
		);
	}
}
