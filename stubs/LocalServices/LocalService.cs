// Stand-in for the maker's log service, update service and sign-in/user-centre service (their servers are not reachable here): a local HTTP service on 127.0.0.1 that stores every log posted to it, serves update pages and packages from a folder and answers the user-centre requests (UserCenter).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;

namespace LocalServices
{
    /// <summary>
    /// POST (log service): the form fields of the request (multipart/form-data, or the raw body) are appended as one JSON
    /// line to &lt;logDir&gt;/&lt;last path segment&gt;.log, e.g. saveLoginLog.log, and the reply is {"code":0}.
    /// GET (update service): the file at the request path under fileDir, e.g. /UpdatePackage/UpdatePage.txt; 404 when absent.
    /// The paths of the sign-in and user-centre endpoints are answered by UserCenter when a users file is given.
    /// The place-search paths (/starmap/…) are answered by PlaceSearch from the place list places.csv beside the service.
    /// The years of historical imagery of a city are answered by HistoryYears from fileDir's "history" folder.
    /// </summary>
    public class LocalService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string logDir;
        private readonly string fileDir;
        private readonly object logLock = new object();
        private readonly UserCenter userCenter;
        private readonly HistoryYears historyYears;
        private readonly PlaceSearch placeSearch = new PlaceSearch(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "places.csv"));
        private Thread thread;

        /// <param name="usersFile">Users and products of the user-centre stand-in (see UserCenter); null leaves it out.</param>
        public LocalService(int port, string logDir, string fileDir, string usersFile = null)
        {
            Port = port;
            this.logDir = Path.GetFullPath(logDir);
            this.fileDir = Path.GetFullPath(fileDir);
            userCenter = usersFile == null ? null : new UserCenter(usersFile);
            historyYears = new HistoryYears(this.fileDir);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; }

        public string BaseUrl => "http://127.0.0.1:" + Port;

        public void Start()
        {
            Directory.CreateDirectory(logDir);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }

        public void Dispose() => Stop();

        private void Serve()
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
                    return;
                }
                try
                {
                    if (userCenter != null && userCenter.Handles(context.Request))
                    {
                        userCenter.Answer(context, ReadRequestFields(context.Request));
                    }
                    else if (placeSearch.Handles(context.Request))
                    {
                        placeSearch.Answer(context, ReadRequestFields(context.Request));
                    }
                    else if (historyYears.Handles(context.Request))
                    {
                        historyYears.Answer(context);
                    }
                    else if (context.Request.HttpMethod == "POST")
                    {
                        StoreLog(context);
                    }
                    else
                    {
                        ServeFile(context);
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                    }
                    catch (Exception)
                    {
                        // The answer was already sent (or the client went away).
                    }
                }
            }
        }

        private void StoreLog(HttpListenerContext context)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string path = context.Request.Url.AbsolutePath;
            var record = new Dictionary<string, object>
            {
                ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["path"] = path,
                ["fields"] = ReadFields(context.Request.ContentType, Encoding.UTF8.GetString(body)),
            };
            string name = path.TrimEnd('/');
            name = name.Substring(name.LastIndexOf('/') + 1);
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                name = "log";
            }
            lock (logLock)
            {
                File.AppendAllText(Path.Combine(logDir, name + ".log"), JsonConvert.SerializeObject(record) + "\n", new UTF8Encoding(false));
            }
            Reply(context, 200, "application/json", Encoding.UTF8.GetBytes("{\"code\":0,\"msg\":\"ok\"}"));
        }

        /// <summary>The named parts of a multipart/form-data body; any other body is kept whole under "body".</summary>
        private static Dictionary<string, string> ReadFields(string contentType, string body)
        {
            var fields = new Dictionary<string, string>();
            Match boundary = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!boundary.Success)
            {
                fields["body"] = body;
                return fields;
            }
            foreach (string part in body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0)
                {
                    continue;
                }
                Match name = Regex.Match(part.Substring(0, split), "name=\"?([^\";\r\n]+)\"?");
                if (!name.Success)
                {
                    continue;
                }
                string value = part.Substring(split + 4);
                if (value.EndsWith("\r\n", StringComparison.Ordinal))
                {
                    value = value.Substring(0, value.Length - 2);
                }
                fields[name.Groups[1].Value] = value;
            }
            return fields;
        }

        /// <summary>The query fields and the form fields of the body (multipart/form-data or url-encoded).</summary>
        private static Dictionary<string, string> ReadRequestFields(HttpListenerRequest request)
        {
            var fields = new Dictionary<string, string>();
            foreach (string key in request.QueryString.AllKeys)
            {
                if (key != null)
                {
                    fields[key] = request.QueryString[key];
                }
            }
            if (!request.HasEntityBody)
            {
                return fields;
            }
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            if ((request.ContentType ?? "").StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var field in ReadFields(request.ContentType, body))
                {
                    fields[field.Key] = field.Value;
                }
                return fields;
            }
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    fields[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                }
            }
            return fields;
        }

        private void ServeFile(HttpListenerContext context)
        {
            string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            string file = Path.GetFullPath(Path.Combine(fileDir, relative));
            if (!file.StartsWith(fileDir + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                return;
            }
            Reply(context, 200, "application/octet-stream", File.ReadAllBytes(file));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }
    }
}
