using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http.Headers;

namespace Ralsanex.CalvaVel.App.Models.Http;

/// <inheritdoc />
/// <typeparam name="T">Tipo de payload esperado na resposta.</typeparam>
[ExcludeFromCodeCoverage]
public class JsonObjectResponse<T> : IDisposable where T : class
{
    /// <inheritdoc cref="IDisposable" />
    private bool disposedValue;

    /// <summary>
    /// Null on failure replies and when built from a message alone.
    /// </summary>
    public T? ResponseObject { get; set; }

    public HttpResponseMessage ResponseMessage { get; set; }

    /// <inheritdoc />
    public JsonObjectResponse() { }

    /// <inheritdoc />
    /// <param name="responseMsg"></param>
    public JsonObjectResponse(HttpResponseMessage responseMsg) : this(responseMsg, null) { }

    /// <inheritdoc />
    /// <param name="responseObj"></param>
    public JsonObjectResponse(T? responseObj) : this(new HttpResponseMessage(HttpStatusCode.OK), responseObj) { }

    /// <inheritdoc />
    /// <param name="responseMsg"></param>
    /// <param name="responseObj"></param>
    public JsonObjectResponse(HttpResponseMessage responseMsg, T? responseObj)
    {
        ResponseMessage = responseMsg;
        ResponseObject = responseObj;
    }
    
    /// <summary>
    /// Failure reply with the given status code and no content; the request is attached so callers
    /// can tell which call failed.
    /// </summary>
    public static JsonObjectResponse<T> AsFailure(JsonRequestOptions req, HttpStatusCode code) 
    {
        return new JsonObjectResponse<T>(new HttpResponseMessage(code) {
            RequestMessage = req.AsMessage()}, null
        );
    }

    /// <inheritdoc />
    /// <param name="disposing"></param>
    /// <summary>
    /// Ensure all object is null when dispose
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        // This guard makes repeated Dispose calls no-ops.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Only the references are cleared; the message itself is not disposed here.
                ResponseMessage = null;
                ResponseObject = null;
            }

            disposedValue = true;
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Não altere este código. Coloque o código de limpeza no método 'Dispose(bool disposing)'
        Dispose(disposing: true);
        // Cleanup is already done, so the finalizer need not run.
        GC.SuppressFinalize(this);
    }

    /// <inheritdoc />
    /// <summary>
    /// Destructor of the class
    /// </summary>
    ~JsonObjectResponse()
    {
        // The finalizer path passes false, leaving managed references untouched.
        Dispose(disposing: false);
    }
}
