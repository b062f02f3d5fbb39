// Stand-in for the TestFlow and Dorlerex Exchange sign-in servers (sign-in services, not rebuilt). It listens on
// the address the host's settings point at (default http://127.0.0.1:8719/, or the first argument) and refuses:
// every request is answered 401 with an OAuth "invalid_grant" error, so no account, token, plan or workspace is
// ever granted. Each request is printed. It also stands in for the update server's latest-version page, which the
// host's LatestVersionURL setting names: GET /latest-version answers the JSON the user keeps in ~/.latest-version.json
// (the fields of 010's LatestVersionInfo, e.g. {"ShortName":"FastReporter","Version":"9.0.0"}), 404 when there is none.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace FastReporter.SignInServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8719/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Console.WriteLine("Sign-in server stand-in on " + prefix + ": every sign-in is refused.");
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    int status = 401;
                    byte[] body = Encoding.UTF8.GetBytes("{\"error\":\"invalid_grant\",\"error_description\":\"Sign-in refused.\"}");
                    if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/latest-version")
                    {
                        string latest = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".latest-version.json");
                        status = File.Exists(latest) ? 200 : 404;
                        body = status == 200 ? File.ReadAllBytes(latest) : new byte[0];
                    }
                    Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
                    // A client that hung up before its answer (the host's deregistration on exit) ends only its request.
                    try
                    {
                        context.Response.StatusCode = status;
                        context.Response.ContentType = "application/json";
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }
    }
}
