/*
 * Logs a user in to an ElvoNix server over HTTP, checks and ends that session, and keeps the
 * session details on the object returned by ECInformation.GetInstance. Login and ChangePassword
 * only build a form-encoded body and hand it to EcLogin, which posts it to the login endpoint,
 * parses the JSON reply and, on success, stores the token, URL, credentials and display name.
 * GetLoginStatus and Logout read the token and WebUrl saved there, so they only make sense after a
 * successful login. EcLogin, GetLoginStatus and Logout return failures as a ResponseInfo text, an
 * exception message or false instead of throwing them.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    public class AuthenticationService
    {
        /// <summary>
        /// Session state written by EcLogin and read by GetLoginStatus and Logout; Logout clears
        /// the token and raises its logged-out event through it.
        /// </summary>
        private readonly ECInformation ecInformation = ECInformation.GetInstance();

        /// <summary>
        /// The user name and password are percent-encoded before being joined into the form body.
        /// </summary>
        public ResponseInfo Login(string userName, string password, bool forceLogin, string url)
        {
            // The server expects the literal words Yes or No in the bailout field. For example
            // userName "a&b", password "p w" and forceLogin false give
            // username=a%26b&password=p%20w&bailout=No.
            var bailout = forceLogin ? "Yes" : "No";
            var sLoginJson = "username=" + Uri.EscapeDataString(userName ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty) + "&bailout=" + bailout;
            return EcLogin(userName, password, forceLogin, url, sLoginJson);
        }

        /// <summary>
        /// Shared by Login and ChangePassword: sLoginJson is the already-encoded form body, while
        /// userName and password are kept only to be stored on success. The result is never null:
        /// it is either the server's status or a ResponseInfo with an empty Code and a user-facing
        /// Text.
        /// </summary>
        private ResponseInfo EcLogin(string userName, string password, bool forceLogin, string url, string sLoginJson)
        {
            ResponseInfo responseInfo = null;
            // Cleared first so that any failure below leaves no token from an earlier session.
            ecInformation.AuthenticationToken = null;
            String serviceUrl = String.Format("{0}/api/authentication/login", url);
            try
            {
                // ServicePointManager.SecurityProtocol is a static, process-wide setting, so later
                // requests in this process are also limited to TLS 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest loginRequest = WebRequest.Create(serviceUrl) as HttpWebRequest;
                try
                {
                    if (loginRequest != null)
                    {
                        // Asks the default proxy which address it would use for the server URL and
                        // pins that address in a new WebProxy, sending the current Windows
                        // credentials to both server and proxy. When no proxy applies, GetProxy
                        // returns the URL itself.
                        var proxy = loginRequest.Proxy;
                        Uri u = new Uri(url);
                        String sProxy = proxy.GetProxy(u).ToString();
                        loginRequest.UseDefaultCredentials = true;
                        loginRequest.Proxy = new WebProxy(sProxy, false);
                        loginRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                }
                catch
                {
                    // Any failure while setting up the proxy, such as a url that Uri cannot parse,
                    // discards the half-configured request and starts again with default settings.
                    loginRequest = WebRequest.Create(serviceUrl) as HttpWebRequest;
                }

                // The credential fields are percent-encoded, so the body holds only ASCII characters.
                Byte[] data = Encoding.ASCII.GetBytes(sLoginJson);
                loginRequest.ContentType = "application/x-www-form-urlencoded";
                loginRequest.Method = "POST";

                // Set before GetRequestStream; ASCII gives one byte per character, so this equals
                // the body length in characters.
                loginRequest.ContentLength = data.Length;

                using (var stream = loginRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                    stream.Close();
                }

                HttpWebResponse loginResponse;
                try
                {
                    loginResponse = loginRequest.GetResponse() as HttpWebResponse;
                }
                catch (WebException ex)
                {
                    // An HTTP error status still carries a body, which is read and parsed like a
                    // success; transport failures are rethrown to the outer WebException handler.
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        loginResponse = (HttpWebResponse)ex.Response;
                    }
                    else
                    {
                        throw;
                    }
                }
                if (loginResponse != null)
                {
                    Stream responseStream = loginResponse.GetResponseStream();
                    using (var streamReader = new StreamReader(responseStream))
                    {
                        var responseObject = streamReader.ReadToEnd();
                        // Every "[]" in the text becomes "{}", so a reply such as "data":[]
                        // deserializes into an empty object instead of failing on an object-typed
                        // property.
                        if (responseObject.Contains("[]"))
                        {
                            responseObject = responseObject.Replace("[]", "{}");
                        }
                        // An empty body deserializes to null, which leaves responseInfo null and
                        // falls through to the fallback message below; a body that is not JSON
                        // throws JsonReaderException.
                        ResponseBase responseJSON = JsonConvert.DeserializeObject<ResponseBase>(responseObject);
                        if (responseJSON != null)
                        {
                            responseInfo = responseJSON.Status;
                            // The session is stored only when the reply carries a token; a reply
                            // with a status but no token returns that status and stores nothing.
                            if (responseJSON.Data != null && responseJSON.Data.authToken != null)
                            {
                                ecInformation.AuthenticationToken = responseJSON.Data.authToken;
                                ecInformation.WebUrl = url;
                                ecInformation.UserName = userName;
                                ecInformation.Password = password;
                                if (responseJSON.Data.UserDetails != null)
                                {
                                    // FirstName "Ana" and LastName "Ray" give "Ana Ray"; a null
                                    // part becomes empty, leaving the single space at that end.
                                    ecInformation.LoginName = responseJSON.Data.UserDetails.FirstName + ' ' +
                                                              responseJSON.Data.UserDetails.LastName;
                                }
                            }
                        }
                    }
                    
                }
            }
            catch (UriFormatException)
            {
                // Raised by WebRequest.Create when url plus the endpoint path is not a valid URI.
                responseInfo = new ResponseInfo();
                responseInfo.Text = "URL is not in correct format. Please provide valid Server URL";
                responseInfo.Code = "";
                
            }
            catch (WebException ex)
            {
                responseInfo = new ResponseInfo();
                // GetErrorMessage returns an empty string for statuses it does not list, so Text
                // can be empty here.
                responseInfo.Text = this.GetErrorMessage(ex.Status);
                responseInfo.Code = "";
            }
            catch (JsonReaderException)
            {
                responseInfo = new ResponseInfo();
                responseInfo.Text = "Invalid server URL, Please provide valid server URL.";
                responseInfo.Code = "";
            }
            catch (Exception)
            {
                responseInfo = new ResponseInfo();
                responseInfo.Text = "Could not connect to ElvoNix Server. Please verify URL and Internet connection.";
                responseInfo.Code = "";
            }
            // Reached when the server sent nothing usable, such as a null response or an empty
            // body.
            if (responseInfo == null)
            {
                responseInfo = new ResponseInfo();
                responseInfo.Text = "Could not connect to ElvoNix Server. Please verify URL and Internet connection.";
                responseInfo.Code = "";
            }
            return responseInfo;
        }

        /// <summary>
        /// Posts to the same login endpoint as Login, adding newpassword and confirmpassword
        /// fields. On success EcLogin stores the password argument, not newPassword, on the session
        /// object.
        /// </summary>
        public ResponseInfo ChangePassword(string userName, string password, bool forceLogin, string url, string newPassword, string confirmPassword)
        {
              // when changing password, the & character will break the login, so we need to 'quote' it. 
            var bailout = forceLogin ? "Yes" : "No";
            // Every field value is percent-encoded, including the user name.
            var sLoginJson = "username=" + Uri.EscapeDataString(userName ?? string.Empty) + "&password=" + Uri.EscapeDataString(password) + "&bailout=" + bailout + "&newpassword=" + Uri.EscapeDataString(newPassword) + "&confirmpassword=" + Uri.EscapeDataString(confirmPassword);
            return EcLogin(userName, password, forceLogin, url, sLoginJson);
        }

        /// <summary>
        /// Translates a WebExceptionStatus into a message; several statuses share the generic
        /// "Error in connection with server" text, and any status not listed, such as Success,
        /// yields an empty string.
        /// </summary>
        private string GetErrorMessage(WebExceptionStatus webExceptionStatus)
        {
            string errorMessage = string.Empty;
            switch (webExceptionStatus)
            {
                case WebExceptionStatus.CacheEntryNotFound:
                    errorMessage = "The name resolver service could not resolve the host name.";
                    break;
                case WebExceptionStatus.ConnectFailure:
                    errorMessage = "Could not connect to the remote server. Please check internet connection";
                    break;
                case WebExceptionStatus.ConnectionClosed:
                    errorMessage = "The connection was prematurely closed.";
                    break;
                case WebExceptionStatus.KeepAliveFailure:
                    errorMessage = "Error in connection with server";
                    break;
                case WebExceptionStatus.NameResolutionFailure:
                    errorMessage = "Could not connect to the remote server. Please check internet connection or URL";
                    break;
                case WebExceptionStatus.Pending:
                    errorMessage = "Error in connection with server";
                    break;
                case WebExceptionStatus.PipelineFailure:
                    errorMessage = "Connection was closed before the response was received";
                    break;
                case WebExceptionStatus.ProtocolError:
                    errorMessage = "Could not connect to the remote server. Please check internet connection or URL";
                    break;
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    errorMessage = "Resolver service could not resolve the proxy host name";
                    break;
                case WebExceptionStatus.ReceiveFailure:
                    errorMessage = "A complete response was not received from the remote server";
                    break;
                case WebExceptionStatus.RequestCanceled:
                    errorMessage = "The request was canceled by the UserControl";
                    break;
                case WebExceptionStatus.SecureChannelFailure:
                    errorMessage = "An error occurred while establishing a connection using SSL";
                    break;
                case WebExceptionStatus.SendFailure:
                    errorMessage = "A complete request could not be sent to the remote server.";
                    break;
                case WebExceptionStatus.ServerProtocolViolation:
                    errorMessage = "The server response was not a valid HTTP response.";
                    break;
                case WebExceptionStatus.Timeout:
                    errorMessage =  "No response was received during the time-out period for a request";
                    break;
                case WebExceptionStatus.TrustFailure:
                    errorMessage =  "A server certificate could not be validated.";
                    break;
                case WebExceptionStatus.UnknownError:
                    errorMessage = "Error in connection with server";
                    break;
                case WebExceptionStatus.MessageLengthLimitExceeded:
                    errorMessage = "Error in connection with server";
                    break;
                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                case WebExceptionStatus.RequestProhibitedByProxy:
                    errorMessage = "Error in connection with server";
                    break;
            }
            return errorMessage;
        }

        public String GetLoginStatus()
        {
            var sLoginStatus = String.Empty;
            try
            {
                // Uses the token and WebUrl saved by the last successful login; the token is
                // appended to the query string as it is.
                String loginStatusServiceUrl = String.Format("{0}/api/authentication/status?authToken="
                                                + ecInformation.AuthenticationToken, ecInformation.WebUrl);
                HttpWebRequest loginStatusRequest = WebRequest.Create(loginStatusServiceUrl) as HttpWebRequest;
                if (loginStatusRequest != null)
                {
                    loginStatusRequest.ContentType = "application/x-www-form-urlencoded";
                    loginStatusRequest.Method = "GET";
                    var response = loginStatusRequest.GetResponse();
                    HttpWebResponse loginResponce = response as HttpWebResponse;
                    if (loginResponce != null)
                    {
                        Stream responseStream = loginResponce.GetResponseStream();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            var responseObject = streamReader.ReadToEnd();

                            if (responseObject.Contains("[]"))
                            {
                                responseObject = responseObject.Replace("[]", "{}");
                            }
                            LoginStatusResponseInfo statusResponse = JsonConvert.DeserializeObject<LoginStatusResponseInfo>(responseObject);
                            // A reply without data leaves the empty string; a null deserialization
                            // result throws here and, like any other failure, returns the
                            // exception's message instead of a status.
                            if (statusResponse.data !=  null)
                            {
                                sLoginStatus = statusResponse.data.status;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller gets an error message and a status text through the same string, with
                // nothing to tell them apart by type.
                sLoginStatus = ex.Message;
            }
            return sLoginStatus;
        }

        /// <summary>
        /// Returns true only when the server answers with status code "0".
        /// </summary>
        public bool Logout()
        {
            bool isLoggedOut = false;
            try
            {
                String loginStatusServiceUrl = String.Format("{0}/api/authentication/logout?authToken="
                                                + ecInformation.AuthenticationToken, ecInformation.WebUrl);
                HttpWebRequest loginStatusRequest = WebRequest.Create(loginStatusServiceUrl) as HttpWebRequest;
                if (loginStatusRequest != null)
                {
                    loginStatusRequest.ContentType = "application/x-www-form-urlencoded";
                    loginStatusRequest.Method = "GET";
                    var response = loginStatusRequest.GetResponse();
                    HttpWebResponse logooutResponce = response as HttpWebResponse;
                    if (logooutResponce != null)
                    {
                        Stream responseStream = logooutResponce.GetResponseStream();
                        using (var streamReader = new StreamReader(responseStream))
                        {
                            var responseObject = streamReader.ReadToEnd();

                            if (responseObject.Contains("[]"))
                            {
                                responseObject = responseObject.Replace("[]", "{}");
                            }
                            LogOutResponseInfo logOutResponeInfo = JsonConvert.DeserializeObject<LogOutResponseInfo>(responseObject);
                            if (logOutResponeInfo.Status.Code == "0")
                            {
                                isLoggedOut = true;
                            }
                        }
                    }
                }
                // Reached only when nothing before it throws, so a failed request leaves the
                // stored token in place.
                ecInformation.AuthenticationToken = null;
            }
            catch (Exception)
            {
            }
            // Raised even when the request failed, so listeners see a logout whether or not the
            // server confirmed it.
            ecInformation.OnEcLoggedOut(EventArgs.Empty);
            return isLoggedOut;
        }

    }
}
