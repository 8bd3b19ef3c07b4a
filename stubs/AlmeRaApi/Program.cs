// Stand-in for the AlmeRa live API (https://secure.metacdn.com/api2): serves the two calls the plug-in
// makes, GET api2/users/{user}/live and GET api2/users/{user}/live/{name}, from a JSON data file that
// is read on every request, with Basic authorization checked against the user's password in it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AlmeRaApi
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Console.WriteLine("AlmeRa API stand-in listening on {0}, serving {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Listens on the prefix (e.g. http://127.0.0.1:8080/) until the listener is stopped.</summary>
        public static HttpListener Start(string prefix, string dataFile)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { Serve(listener.GetContext(), dataFile); }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Serve(HttpListenerContext context, string dataFile)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var status = HttpStatusCode.NotFound;
            JToken body = null;
            if (context.Request.HttpMethod == "GET" && (path.Length == 4 || path.Length == 5)
                && path[0] == "api2" && path[1] == "users" && path[3] == "live")
            {
                var user = JObject.Parse(File.ReadAllText(dataFile))[path[2]];
                var credentials = user == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(path[2] + ":" + user["password"]));
                if (credentials == null || context.Request.Headers["Authorization"] != "Basic " + credentials)
                    status = HttpStatusCode.Unauthorized;
                else if (path.Length == 4)
                    body = user["channels"];
                else
                    body = user["channels"].FirstOrDefault(channel => (string)channel["name"] == path[4]);
            }
            if (body != null)
                status = HttpStatusCode.OK;
            else
                body = new JObject { ["error"] = status.ToString() };

            var bytes = Encoding.UTF8.GetBytes(body.ToString());
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
