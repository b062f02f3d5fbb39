using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Polly;

namespace Ralsanex.CalvaVel.App.Models.Http;

/// <summary>
/// Collects endpoint, method, headers and body, then builds an HttpRequestMessage. Headers and
/// Content change only through the helper methods.
/// </summary>
[ExcludeFromCodeCoverage]
public class JsonRequestOptions
{
    public JsonRequestOptions(Uri uri) => UriEndpointBuilder = new UriBuilder(uri);
    public JsonRequestOptions(string uri) => UriEndpointBuilder = new UriBuilder(uri);

    public UriBuilder UriEndpointBuilder { get; set; }

    public IEnumerable<(string key, string value)> AdditionalQueryStrings { get; set; } = new List<(string a, string b)>();
    public HttpMethod Method { get; set; }
    public IEnumerable<(string key, string value)> Headers { get; protected set; } = new List<(string a, string b)>();
    public HttpContent Content { get; protected set; }
    public CancellationToken CancellationToken { get; set; }
    public IAsyncPolicy<HttpResponseMessage> ResiliencyPolicy { get; protected set; }

    public HttpRequestMessage AsMessage()
    {
        // A missing or relative URI is rejected up front, and the error message names the bad
        // value.
        if (UriEndpointBuilder?.Uri?.IsAbsoluteUri != true)
        {
            throw new UriFormatException($"Cannot use URI [{UriEndpointBuilder?.Uri?.ToString() ?? "null"}] as it is not a valid URI for HTTP requests.");
        }

        // The merged query is written to a copy of the builder, so any later call starts from the
        // endpoint's own query.
        var uriBuilder = new UriBuilder(UriEndpointBuilder.Uri);
        if (AdditionalQueryStrings != null && AdditionalQueryStrings.Any())
        {
            // Create a query string "to be" object based on the endpoint's existing query string
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            // Append all the extra query string arguments to the endpoint's existing query strings
            foreach (var (key, value) in AdditionalQueryStrings)
            {
                // Add keeps duplicate keys. An existing "a=1" plus ("a","2") gives "a=1&a=2".
                query.Add(key, value);
            }

            // Set the endpoint's query string to a new string compounding all the query strings in totality
            uriBuilder.Query = query.ToString();
        }

        // Create the request message with the provided base + query string uri
        var msg = new HttpRequestMessage(Method, uriBuilder.Uri)
        {
            Content = Content
        };

        // Append any relevant headers
        foreach (var (key, value) in Headers)
        {
            // Request headers only. A content header such as Content-Type set here would throw; it
            // belongs on Content.
            msg.Headers.Add(key, value);
        }

        return msg;
    }

    public void SetJsonContent<T>(T? value) where T : class, new() =>
        Content = new StringContent(value == null ? string.Empty : JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");

    public void SetJsonContent(string value) =>
        Content = new StringContent(value, Encoding.UTF8, "application/json");

    public void SetJsonContentPatch(string value) =>
        Content = new StringContent(value, Encoding.UTF8, "application/json-patch+json");

    /// <summary>
    /// The body is value.ToString(), sent as form-urlencoded with no further encoding.
    /// </summary>
    public void SetRawContent([NotNull] object value) =>
        Content = new StringContent(value.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded");

    /// <summary>
    /// FormUrlEncodedContent encodes each key and value.
    /// </summary>
    public void SetFormUrlencodedContent([NotNull] IEnumerable<KeyValuePair<string, string>> value) =>
        Content = new FormUrlEncodedContent(value);

    public void SetFormUrlencodedContent([NotNull] string value) =>
        Content = new StringContent(value, Encoding.UTF8, "application/x-www-form-urlencoded");

    public void SetFormUrlencodedContent([NotNull] IEnumerable<(string k, string v)> value) =>
        Content = new FormUrlEncodedContent(value.Select(v => new KeyValuePair<string, string>(v.k, v.v)));

    /// <summary>
    /// A null or empty token adds no header. The method returns this so calls can be chained.
    /// </summary>
    public JsonRequestOptions AuthorizeWithBearer(string token)
    {
        if (!string.IsNullOrEmpty(token))
        {
            // Append returns a new sequence, so the result must be reassigned for the header to be
            // kept.
            Headers = Headers.Append((HttpRequestHeader.Authorization.ToString(), $"Bearer {token}"));
        }

        return this;
    }

    public JsonRequestOptions AuthorizeWithXApiToken(string token)
    {
        if (!string.IsNullOrEmpty(token))
        {
            Headers = Headers.Append(("x-api-key", token));
        }

        return this;
    }
}
