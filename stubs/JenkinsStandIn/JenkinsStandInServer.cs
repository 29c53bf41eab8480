// Plain stand-in for a Jenkins server: it serves the JSON and console text the program reads,
// worked out from a small jobs file, and runs or stops a job on POST. Nothing is built for real.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using Newtonsoft.Json.Linq;

namespace JenkinsStandIn
{
    public class JenkinsStandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JArray jobs;
        private readonly string prefix;

        /// <param name="jobsFile">A JSON array of jobs: name, and builds (number, result, duration,
        /// timestamp, artifacts, changeSet, log) in the order they ran.</param>
        /// <param name="prefix">The address served, e.g. "http://localhost:8080/".</param>
        public JenkinsStandInServer(string jobsFile, string prefix)
        {
            jobs = JArray.Parse(File.ReadAllText(jobsFile));
            this.prefix = prefix;
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            var server = new JenkinsStandInServer(args[0], args.Length > 1 ? args[1] : "http://localhost:8080/");
            server.Start();
            Console.WriteLine("Jenkins stand-in serving " + server.prefix + " (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // Stop first: Mono's Close alone leaves IsListening true, and Serve would never end.
        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    Handle(listener.GetContext());
                }
                catch (Exception)
                {
                    // The listener was closed, or it answered the request itself (Mono answers a
                    // POST without Content-Length with 411).
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            // Only the path is used and the query string is ignored, so the depth the client asks
            // for changes nothing here, whereas a real Jenkins server honours depth in its JSON
            // API.
            var parts = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var job = parts.Length > 1 && parts[0] == "job" ? jobs.Children<JObject>().FirstOrDefault(j => (string)j["name"] == Uri.UnescapeDataString(parts[1])) : null;
            var build = job != null && parts.Length > 2 ? job["builds"].Children<JObject>().FirstOrDefault(b => (string)b["number"] == parts[2]) : null;
            var route = string.Join("/", parts.Skip(build != null ? 3 : job != null ? 2 : 0));
            var post = context.Request.HttpMethod == "POST";
            var contentType = "application/json";
            string body = null;

            switch (route)
            {
                case "api/json":
                    body = (build != null ? BuildJson(job, build) : job != null ? JobJson(job) : NodeJson()).ToString();
                    break;
                case "consoleText" when build != null:
                    body = (string)build["log"];
                    contentType = "text/plain";
                    break;
                // Jenkins queues the build and answers 201 with the queue item's Location. This
                // stub instead adds a running build at once and answers 200 with an empty body.
                case "build" when post && job != null && build == null:
                    var builds = (JArray)job["builds"];
                    // A build started here never finishes on its own; only a stop request ends it,
                    // whereas a real build runs to completion.
                    builds.Add(new JObject
                        {
                            ["number"] = builds.Count == 0 ? 1 : (int)builds.Last["number"] + 1,
                            ["building"] = true,
                            ["result"] = null,
                            ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                            ["duration"] = 0,
                            ["log"] = "Started by user\n"
                        });
                    body = string.Empty;
                    break;
                case "stop" when post && build != null:
                    if ((bool?)build["building"] == true)
                    {
                        build["building"] = false;
                        build["result"] = "ABORTED";
                        build["duration"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - (long)build["timestamp"];
                        build["log"] += "Aborted by user\nFinished: ABORTED\n";
                    }

                    body = string.Empty;
                    break;
            }

            var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject NodeJson()
        {
            var all = new JArray(jobs.Children<JObject>().Select(JobJson));
            return new JObject
                {
                    ["description"] = null,
                    ["mode"] = "NORMAL",
                    ["nodeDescription"] = "the stand-in node",
                    ["nodeName"] = string.Empty,
                    ["numExecutors"] = 1,
                    ["useSecurity"] = false,
                    ["quietingDown"] = false,
                    ["primaryView"] = new JObject { ["name"] = "All", ["url"] = prefix },
                    ["views"] = new JArray(new JObject { ["name"] = "All", ["url"] = prefix, ["jobs"] = all }),
                    ["jobs"] = all
                };
        }

        private JObject JobJson(JObject job)
        {
            var builds = job["builds"].Children<JObject>().ToList();
            var last = builds.LastOrDefault();
            var completed = builds.LastOrDefault(b => (bool?)b["building"] != true);
            var color = Color((string)completed?["result"]) + ((bool?)last?["building"] == true ? "_anime" : string.Empty);
            return new JObject
                {
                    ["name"] = job["name"],
                    ["displayName"] = job["name"],
                    ["url"] = JobUrl(job),
                    ["color"] = color,
                    ["lastBuild"] = BuildJson(job, last),
                    ["lastCompletedBuild"] = BuildJson(job, completed),
                    ["lastFailedBuild"] = BuildJson(job, builds.LastOrDefault(b => (string)b["result"] == "FAILURE")),
                    ["lastSuccessfulBuild"] = BuildJson(job, builds.LastOrDefault(b => (string)b["result"] == "SUCCESS"))
                };
        }

        private JObject BuildJson(JObject job, JObject build)
        {
            if (build == null)
            {
                return null;
            }

            var json = (JObject)build.DeepClone();
            json.Remove("log");
            json["url"] = JobUrl(job) + build["number"] + "/";
            json["building"] = (bool?)build["building"] == true;
            return json;
        }

        private string JobUrl(JObject job)
        {
            return prefix + "job/" + Uri.EscapeDataString((string)job["name"]) + "/";
        }

        private static string Color(string result)
        {
            // Only these colours are produced. Jenkins also sends "disabled" for disabled jobs,
            // which this stub never does.
            switch (result)
            {
                case "SUCCESS":
                    return "blue";
                case "UNSTABLE":
                    return "yellow";
                case "FAILURE":
                    return "red";
                case "ABORTED":
                    return "aborted";
                default:
                    return "notbuilt";
            }
        }
    }
}
