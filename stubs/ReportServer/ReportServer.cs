// Stand-in for the report server behind make_report.php, which 021 (AtomReport) posts its pack to:
// an HTTP receiver on 127.0.0.1 that takes the multipart/form-data POST (fields auth, api_version,
// comment, spd_filename; one file part per packed item), saves each report in its own folder
// (fields as <name>.txt, files under their file names) and answers as the client expects:
// 200 on success, 4xx with a reason otherwise.
// usage: ReportServer.exe [port (8021)] [folder (reports)]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace ReportServer
{
    public class ReportServer : IDisposable
    {
        public const int DefaultPort = 8021;
        private const string SupportedApiVersion = "101";

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private int count;

        public ReportServer(int port, string folder)
        {
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Folders of the reports received so far.</summary>
        public string[] Reports => Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0];

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context, Receive(context.Request)); }
                catch (Exception ex) { Answer(context, Tuple.Create(500, "Internal Server Error", ex.Message)); }
            }
        }

        private Tuple<int, string, string> Receive(HttpListenerRequest request)
        {
            if (!request.Url.AbsolutePath.EndsWith("/make_report.php"))
                return Tuple.Create(404, "Not Found", request.Url.AbsolutePath);
            if (request.HttpMethod != "POST")
                return Tuple.Create(405, "Method Not Allowed", request.HttpMethod);
            var content = new StreamContent(request.InputStream);
            content.Headers.ContentType = MediaTypeHeaderValue.Parse(request.ContentType ?? "text/plain");
            if (!content.IsMimeMultipartContent("form-data"))
                return Tuple.Create(400, "Bad Request", "multipart/form-data expected");
            var parts = content.ReadAsMultipartAsync().Result.Contents;
            var version = parts.FirstOrDefault(p => Unquote(p.Headers.ContentDisposition?.Name) == "api_version");
            if (version == null || version.ReadAsStringAsync().Result != SupportedApiVersion)
                return Tuple.Create(400, "Unsupported API Version", "api_version " + SupportedApiVersion + " expected");

            string dir = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + Interlocked.Increment(ref count));
            Directory.CreateDirectory(dir);
            foreach (var part in parts)
            {
                string name = Path.GetFileName(Unquote(part.Headers.ContentDisposition?.Name) ?? "part");
                string file = Unquote(part.Headers.ContentDisposition?.FileName);
                File.WriteAllBytes(Path.Combine(dir, file != null ? Path.GetFileName(file) : name + ".txt"), part.ReadAsByteArrayAsync().Result);
            }
            Console.WriteLine("Report received: " + dir + " (" + parts.Count + " parts)");
            return Tuple.Create(200, "OK", Path.GetFileName(dir));
        }

        private static string Unquote(string s) => s?.Trim('"');

        private static void Answer(HttpListenerContext context, Tuple<int, string, string> answer)
        {
            context.Response.StatusCode = answer.Item1;
            context.Response.StatusDescription = answer.Item2;
            using (var writer = new StreamWriter(context.Response.OutputStream))
                writer.Write(answer.Item3);
        }

        public void Dispose() => listener.Close();

        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string folder = args.Length > 1 ? args[1] : "reports";
            using (new ReportServer(port, folder))
            {
                Console.WriteLine($"Report server on http://127.0.0.1:{port}/make_report.php, reports in {Path.GetFullPath(folder)}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
