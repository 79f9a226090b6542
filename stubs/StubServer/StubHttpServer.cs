// Stand-in HTTP server for servers these machines lack: the document server's REST API,
// the drive agent, the Beamer what's-new API, and a network's captive portal.
// Every answer is computed from data.json and the request.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    /// <summary>
    /// A small HTTP server, backed by data.json, that stands in for the document server,
    /// the drive agent, the Beamer API and a captive portal (acting as an HTTP proxy).
    /// </summary>
    public sealed class StubHttpServer : IDisposable
    {
        private readonly JObject data;
        private readonly HttpListener listener = new HttpListener();
        private volatile bool portalOn;

        /// <summary>Creates a server for <paramref name="port"/> reading its data from <paramref name="dataPath"/>.</summary>
        /// <param name="port">The TCP port to listen on.</param>
        /// <param name="dataPath">Path of data.json; null means data.json beside this assembly.</param>
        public StubHttpServer(int port, string dataPath = null)
        {
            Port = port;
            dataPath = dataPath ?? Path.Combine(
                Path.GetDirectoryName(typeof(StubHttpServer).Assembly.Location), "data.json");
            data = JObject.Parse(File.ReadAllText(dataPath));
        }

        /// <summary>The TCP port the server listens on.</summary>
        public int Port { get; }

        /// <summary>The loopback base URL, e.g. "http://127.0.0.1:8085".</summary>
        public string BaseUrl => "http://127.0.0.1:" + Port;

        /// <summary>Whether the captive portal intercepts proxied requests. Starts false.</summary>
        public bool PortalOn
        {
            get { return portalOn; }
            set { portalOn = value; }
        }

        /// <summary>Starts listening and serves requests on a background thread.</summary>
        public void Start()
        {
            listener.Prefixes.Add("http://*:" + Port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "StubHttpServer" }.Start();
        }

        /// <summary>Stops and closes the listener; the serving loop ends quietly.</summary>
        public void Dispose()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>Returns a TCP port that is currently free on loopback.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // listener stopped or disposed
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                Handle(context.Request, context.Response);
            }
            catch (Exception ex)
            {
                try
                {
                    Reply(context.Response, 500, new JObject { ["error"] = ex.Message });
                }
                catch (Exception)
                {
                    // the client went away; nothing left to do
                }
            }
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (!IsLocalHost(request.Url.Host))
            {
                ServeProxied(request, response);
                return;
            }
            string[] parts = request.Url.AbsolutePath.Trim('/').Split('/')
                .Select(Uri.UnescapeDataString).ToArray();
            string path = string.Join("/", parts.Select(p => p.ToLowerInvariant()));
            string language = request.QueryString["language"];

            if (path == "api/v2/options")
            {
                Reply(response, 200, new JObject { ["data"] = data["options"] });
            }
            else if (parts.Length == 4 && path.StartsWith("api/v2/workspaces/"))
            {
                ReplyData(response, FindById("workspaces", parts[3]));
            }
            else if (parts.Length == 5 && path.StartsWith("api/v2/folders/") && path.EndsWith("/path"))
            {
                string folderPath = FolderPath(parts[3]);
                ReplyData(response, folderPath == null ? null : new JObject { ["path"] = folderPath });
            }
            else if (path == "drive/features")
            {
                Reply(response, 200, new JObject { ["data"] = data["drive"]["features"] });
            }
            else if (path == "beamer/url")
            {
                if (string.IsNullOrEmpty(request.Headers["Beamer-Api-Key"]))
                    Reply(response, 401, new JObject { ["error"] = "missing Beamer-Api-Key" });
                else if (string.IsNullOrEmpty(language))
                    Reply(response, 400, new JObject { ["error"] = "missing language" });
                else
                    Reply(response, 200, new JObject
                    {
                        ["url"] = BaseUrl + "/whatsnew?language=" + Uri.EscapeDataString(language)
                    });
            }
            else if (path == "whatsnew")
            {
                Html(response, "What's new", "What's new in this release (language: " + (language ?? "default") + ").");
            }
            else if (path == "portal/on" || path == "portal/off")
            {
                PortalOn = path == "portal/on";
                Reply(response, 200, new JObject { ["portal"] = PortalOn });
            }
            else if (path == "portal")
            {
                Html(response, "Sign in", "Sign in to use this network. Return to: " + request.QueryString["redirect"]);
            }
            else
            {
                Reply(response, 404, new JObject { ["error"] = "not found" });
            }
        }

        private void ServeProxied(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (PortalOn)
            {
                response.AddHeader("Location", BaseUrl + "/portal?redirect="
                    + request.Url.Host + "," + DateTime.UtcNow.Ticks);
                Html(response, "Redirect", "Sign in at the captive portal first.");
            }
            else
            {
                Html(response, "Connected", "Reached " + request.Url.Host + " directly; no portal.");
            }
        }

        private static bool IsLocalHost(string host)
        {
            string[] local = { "127.0.0.1", "localhost", "::1", "[::1]", Dns.GetHostName() };
            return local.Any(name => string.Equals(name, host, StringComparison.OrdinalIgnoreCase));
        }

        private JObject FindById(string collection, string id)
        {
            return data[collection].OfType<JObject>().FirstOrDefault(
                item => string.Equals((string)item["id"], id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Names from the workspace down to the folder joined by '\', or null if unknown.</summary>
        private string FolderPath(string folderId)
        {
            JObject folder = FindById("folders", folderId);
            if (folder == null)
                return null;
            var names = new System.Collections.Generic.List<string>();
            for (int depth = 0; folder != null && depth < 100; depth++)
            {
                names.Insert(0, (string)folder["name"]);
                string parentId = (string)folder["parent_id"];
                JObject workspace = FindById("workspaces", parentId);
                if (workspace != null)
                {
                    names.Insert(0, (string)workspace["name"]);
                    break;
                }
                folder = FindById("folders", parentId);
            }
            return string.Join("\\", names);
        }

        private static void ReplyData(HttpListenerResponse response, JToken item)
        {
            if (item == null)
                Reply(response, 404, new JObject { ["error"] = "not found" });
            else
                Reply(response, 200, new JObject { ["data"] = item });
        }

        private static void Reply(HttpListenerResponse response, int status, JObject body)
        {
            Write(response, status, "application/json", body.ToString(Formatting.None));
        }

        private static void Html(HttpListenerResponse response, string title, string text)
        {
            string body = "<!DOCTYPE html><html><head><title>" + WebUtility.HtmlEncode(title)
                + "</title></head><body><p>" + WebUtility.HtmlEncode(text) + "</p></body></html>";
            Write(response, 200, "text/html; charset=utf-8", body);
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }
}
