/*
 * Runs one copy of the site for a test collection and gives tests two ways in. WebSession makes
 * HTTP requests as a browser would, and Sql reads or seeds the site's SQLite database through the
 * sqlite3 command-line tool. The constructor copies the source folder, drops its database files,
 * starts start.sh on a free local port and waits until Home/Index answers. Dispose stops the
 * server's whole process group and removes the copy. Each WebSession keeps the cookies the site
 * sets, such as the anti-forgery cookie, for its own later requests; a NewSession starts with
 * none.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>
    /// Starts the built site the README's way (start.sh) from a copy in a temporary folder,
    /// so it gets a database of its own, and stops it at the end.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public string BaseUrl { get; }
        public string SiteDir { get; }
        public string DatabaseFile { get { return Path.Combine(SiteDir, "App_Data", "FSD.db"); } }
        private readonly Process server;

        public AppFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until start.sh is found; TrimEnd is needed
            // because BaseDirectory ends in a slash, which GetDirectoryName would only strip
            // instead of going up.
            while (!File.Exists(Path.Combine(root, "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            SiteDir = Path.Combine(Path.GetTempPath(), "dalvalio-test-" + Guid.NewGuid().ToString("N"));
            // SiteDir does not exist yet, so cp -r makes it a copy of src itself, with App_Data
            // directly under it.
            Run("cp", "-r \"" + Path.Combine(root, "src") + "\" \"" + SiteDir + "\"");
            // Removing the copied database files means the site does not start from the source
            // folder's data.
            foreach (string db in Directory.GetFiles(Path.Combine(SiteDir, "App_Data"), "*.db"))
                File.Delete(db);

            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // setsid starts the script as leader of a new process group, which Dispose signals as
            // a whole.
            var start = new ProcessStartInfo("setsid", "bash \"" + Path.Combine(root, "start.sh") + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["SITE_DIR"] = SiteDir;
            server = Process.Start(start);
            // Both output streams are read and discarded so the server never blocks writing to a
            // full pipe.
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();

            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
            {
                DateTime until = DateTime.Now.AddMinutes(5);
                while (true)
                {
                    try
                    {
                        // Connection failures and timeouts arrive through .Result as
                        // AggregateException and are retried; a non-OK status also waits and
                        // retries.
                        if (client.GetAsync(BaseUrl + "Home/Index").Result.StatusCode == HttpStatusCode.OK)
                            break;
                    }
                    catch (AggregateException) { }
                    // Gives up after five minutes, or at once if the server process has already
                    // exited.
                    if (DateTime.Now > until || server.HasExited)
                        throw new InvalidOperationException("The application did not start at " + BaseUrl);
                    Thread.Sleep(1000);
                }
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back before the listener is
            // released for the site to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Run(string file, string args, string input = null)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = input != null };
            using (Process p = Process.Start(info))
            {
                if (input != null)
                {
                    p.StandardInput.Write(input);
                    // Closing stdin gives sqlite3 the end of its input so it exits; stdout is read
                    // to the end before waiting, so a large output cannot stall the process.
                    p.StandardInput.Close();
                }
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>Runs one SQL statement on the application's database (sqlite3 tool); values are bound as parameters.</summary>
        public string Sql(string sql, params object[] values)
        {
            // Each value is bound as a quoted SQL string: "O'Neil" becomes .parameter set ?1
            // "'O''Neil'", and a null becomes an empty string, since Convert.ToString gives "" for
            // null. Output is sqlite3's default list form, with columns joined by "|", rows on
            // separate lines and NULL shown as empty.
            string input = string.Concat(values.Select((v, i) => ".parameter set ?" + (i + 1) + " \"'" + Convert.ToString(v).Replace("'", "''") + "'\"\n")) + sql + ";\n";
            return Run("sqlite3", "\"" + DatabaseFile + "\"", input).Trim();
        }

        public WebSession NewSession()
        {
            return new WebSession(BaseUrl);
        }

        public void Dispose()
        {
            // The minus before the id sends TERM to the process group made by setsid, so the
            // script and what it started both get it.
            Run("kill", "-TERM -- -" + server.Id);
            server.WaitForExit(20000);
            // A folder still in use is left behind rather than failing the test run.
            try { Directory.Delete(SiteDir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// All test classes marked [Collection("App")] share one AppFixture, created before the first
    /// of their tests and disposed after the last.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    /// <summary>A browser-like client: keeps cookies, reads the anti-forgery token from a form.</summary>
    public class WebSession
    {
        private readonly HttpClient client;

        public WebSession(string baseUrl)
        {
            // Redirects are followed, so a post that redirects returns the page it redirects to.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
            {
                BaseAddress = new Uri(baseUrl),
                Timeout = TimeSpan.FromSeconds(180)
            };
        }

        public HttpResponseMessage LastResponse { get; private set; }

        public string Get(string path)
        {
            // The response is kept so tests can check its status; the body is returned whatever
            // the status is.
            LastResponse = client.GetAsync(path).Result;
            return LastResponse.Content.ReadAsStringAsync().Result;
        }

        public static string Token(string page)
        {
            // The attributes must appear in exactly the order name, type, value.
            Match m = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"");
            Assert.True(m.Success, "no anti-forgery token on the page");
            return m.Groups[1].Value;
        }

        /// <summary>Posts a form; with formPage given, its anti-forgery token is sent too.</summary>
        public string Post(string path, IEnumerable<KeyValuePair<string, string>> fields, string formPage = null)
        {
            // The fields are copied first, so adding the token does not change the caller's list.
            var all = fields.ToList();
            if (formPage != null)
                all.Add(new KeyValuePair<string, string>("__RequestVerificationToken", Token(formPage)));
            LastResponse = client.PostAsync(path, new FormUrlEncodedContent(all)).Result;
            return LastResponse.Content.ReadAsStringAsync().Result;
        }

        public string Post(string path, object fields, string formPage = null)
        {
            return Post(path, Fields(fields), formPage);
        }

        /// <summary>Posts a multipart form with one or more files.</summary>
        public string PostFiles(string path, object fields, params Tuple<string, string, byte[]>[] files)
        {
            var content = new MultipartFormDataContent();
            foreach (var f in Fields(fields))
                content.Add(new StringContent(f.Value), f.Key);
            foreach (var file in files)
                content.Add(new ByteArrayContent(file.Item3), file.Item1, file.Item2);
            LastResponse = client.PostAsync(path, content).Result;
            return LastResponse.Content.ReadAsStringAsync().Result;
        }

        public static List<KeyValuePair<string, string>> Fields(object fields)
        {
            if (fields == null)
                return new List<KeyValuePair<string, string>>();
            var list = fields as IEnumerable<KeyValuePair<string, string>>;
            if (list != null)
                return list.ToList();
            // An anonymous object's properties become fields by name, with values such as
            // VehicleType = 903 sent as "903".
            return fields.GetType().GetProperties()
                .Select(p => new KeyValuePair<string, string>(p.Name, Convert.ToString(p.GetValue(fields))))
                .ToList();
        }
    }
}
