using System.Net;
using System.Text;
using System.Threading;
using Ralsanex.FastReporter.ElvoNix.Services;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 165: the EC cloud vault's sign-in, against a server on this machine that refuses every sign-in (as the
    /// sign-in stand-in does).
    /// </summary>
    public class ElvoNixTests
    {
        [Fact]
        public void RefusedSignInLeavesNoTokenAndGivesAMessage()
        {
            using (var listener = new HttpListener())
            {
                int port = 18719;
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                var server = new Thread(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("{\"error\":\"invalid_grant\",\"error_description\":\"Sign-in refused.\"}");
                    context.Response.StatusCode = 401;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                server.Start();
                ECInformation information = ECInformation.GetInstance();
                information.AuthenticationToken = "token of an earlier session";

                ResponseInfo response = new AuthenticationService().Login("user", "password", false, "http://127.0.0.1:" + port);

                server.Join(5000);
                Assert.Null(information.AuthenticationToken);
                Assert.False(information.IsLoggedIn);
                Assert.NotEqual("0", response.Code);
                Assert.False(string.IsNullOrEmpty(response.Text));
            }
        }
    }
}
