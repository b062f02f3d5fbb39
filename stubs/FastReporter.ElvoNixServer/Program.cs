// Stand-in for the EC (ElvoNix) file vault server that the reporting program's EC browser (165) and files window (010)
// talk to over HTTP. It listens on this machine (default http://127.0.0.1:8720/, or the first argument: the address the
// program's EC URL setting names) and keeps its files in a folder (default ~/.elvonix-vault, or the second argument):
// each file's bytes and one index of their states (owner of a check-out, comments, business unit, upload time).
// It answers the calls the program makes: sign-in, status and sign-out, the column configuration, the business units
// (from units.txt in the folder, "name;access" a line, written with one unit on the first start), the filtered, sorted
// and paged file list, check-out, download, discard of a check-out, check-in and upload (multipart), and the status of
// the conversion of the files (done for the measurement types the browser lists, refused for any other extension).
// Its sign-in is a sign-in service, not rebuilt: any user name given with a password is handed a session token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastReporter.ElvoNixServer
{
    internal sealed class Entry
    {
        public string testinstanceids { get; set; }
        public string FileName { get; set; }
        public string TestType { get; set; }
        public string direction { get; set; }
        public string jobid { get; set; }
        public string timestamp { get; set; }
        public string check_out_to { get; set; }
        public string modified_by { get; set; }
        public string check_in_comments { get; set; }
        public string business_unit { get; set; }
        public string conversion { get; set; }
    }

    internal static class Program
    {
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".trc", "OTDR" }, { ".trcx", "OTDR" }, { ".sor", "OTDR" }, { ".bdr", "OTDR Bidir" }, { ".iolm", "iOLM" },
            { ".iolmbdr", "iOLM Bidir" }, { ".cmax", "FIP" }, { ".cmax2", "FIP" }, { ".fip", "FIP" }, { ".olts", "FasTesT" },
            { ".olts2", "FasTesT" }, { ".oltsx", "FasTesT" }, { ".jolts", "FasTesT" }, { ".opm", "OPM" }, { ".ppm", "PPM" },
            { ".pmd", "PMD" }, { ".pmdb", "PMD" }, { ".exfocd", "CD" }, { ".cdpmd", "CD" }, { ".cdpmdx", "CD" }
        };

        private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        private static readonly Dictionary<string, Func<byte[]>> Downloads = new Dictionary<string, Func<byte[]>>();
        private static readonly Dictionary<string, string> DownloadNames = new Dictionary<string, string>();
        private static string folder;
        private static List<Entry> entries;

        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8720/";
            folder = args.Length > 1 ? args[1] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".elvonix-vault");
            Directory.CreateDirectory(Path.Combine(folder, "files"));
            if (!File.Exists(Path.Combine(folder, "units.txt")))
            {
                File.WriteAllText(Path.Combine(folder, "units.txt"), "Field team;Write\n");
            }
            string index = Path.Combine(folder, "index.json");
            entries = File.Exists(index) ? JsonConvert.DeserializeObject<List<Entry>>(File.ReadAllText(index)) : new List<Entry>();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Console.WriteLine("EC file vault stand-in on " + prefix + ", files in " + folder);
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try
                    {
                        Handle(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        context.Response.StatusCode = 500;
                    }
                    Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + context.Response.StatusCode);
                    context.Response.Close();
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (path.StartsWith("/files/"))
            {
                string key = path.Substring("/files/".Length);
                if (!Downloads.ContainsKey(key))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                byte[] bytes = Downloads[key]();
                context.Response.ContentType = "application/octet-stream";
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + DownloadNames[key] + "\"");
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                return;
            }
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            string token = request.QueryString["authToken"];
            if (path == "/api/authentication/login")
            {
                var form = Form(body);
                string user = Value(form, "username");
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(Value(form, "password")))
                {
                    Reply(context, new { Status = Status("1", "Invalid user name or password.") });
                    return;
                }
                string session = Guid.NewGuid().ToString("N");
                Sessions[session] = user;
                Reply(context, new { Status = Status("0", "Logged in."), Data = new { authToken = session, UserDetails = new { FirstName = user, LastName = "" } } });
                return;
            }
            string login = token != null && Sessions.ContainsKey(token) ? Sessions[token] + " " : null;
            if (path == "/api/authentication/status")
            {
                Reply(context, new { Status = Status("0", "OK"), data = new { status = login != null ? "Logged In" : "Logged Out" } });
                return;
            }
            if (login == null)
            {
                Reply(context, new { Status = Status("1", "Session expired, please sign in again."), status = Status("1", "Session expired, please sign in again.") });
                return;
            }
            switch (path)
            {
                case "/api/authentication/logout":
                    Sessions.Remove(token);
                    Reply(context, new { Status = Status("0", "Logged out.") });
                    break;
                case "/api/testReports/config":
                    Reply(context, new
                    {
                        column = new[] { "FileName", "TestType", "direction", "jobid", "timestamp", "business_unit", "check_out_to_link", "modified_by", "check_in_comments" }
                            .Select(c => new { title = c, dataindex = c, sortable = c != "check_in_comments" })
                    });
                    break;
                case "/api/businessUnits/list":
                    var units = Units();
                    Reply(context, new { Status = Status("0", "OK"), data = new { count = units.Count, list = units.Select((u, i) => new { id = (i + 1).ToString(), bu_name = u[0], access = u[1] }) } });
                    break;
                case "/api/testReports/list":
                    List(context, login, Form(body));
                    break;
                case "/api/testReports/checkout":
                case "/api/testReports/download":
                    Transfer(context, login, Form(body), path.EndsWith("checkout"));
                    break;
                case "/api/testReports/discard":
                    Discard(context, login, Form(body));
                    break;
                case "/api/testReports/upload":
                case "/api/testReports/checkin":
                    Receive(context, login, request.ContentType, body, path.EndsWith("upload"));
                    break;
                case "/api/testReports/conversion/status":
                    Reply(context, new { Status = Status("0", "OK"), data = entries.Select(e => new { fileName = e.FileName, status = Status(e.conversion, e.conversion == "0" ? "Converted" : "Not a measurement file") }) });
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        private static void List(HttpListenerContext context, string login, List<KeyValuePair<string, string>> form)
        {
            string filter = Value(form, "filter");
            JToken conditions = string.IsNullOrEmpty(filter) ? new JArray() : JToken.Parse(Regex.Replace(filter, @"\{\s*,", "{"));
            var files = entries.Select(e => JObject.FromObject(e)).Where(f => Matches(conditions, f)).ToList();
            string sortBy = Value(form, "sortBy");
            if (!string.IsNullOrEmpty(sortBy))
            {
                files = files.OrderBy(f => Field(f, sortBy), StringComparer.OrdinalIgnoreCase).ToList();
                if (string.Equals(Value(form, "sortDir"), "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    files.Reverse();
                }
            }
            int.TryParse(Value(form, "start"), out int start);
            if (!int.TryParse(Value(form, "limit"), out int limit))
            {
                limit = 25;
            }
            var page = files.Skip(start).Take(limit).Select(f =>
            {
                string owner = (string)f["check_out_to"];
                f["permission"] = JArray.FromObject(string.IsNullOrEmpty(owner) ? new[] { "allowedcheckout" }
                    : owner == login ? new[] { "allowedcheckin", "alloweddiscardcheckout" } : new string[0]);
                f.Remove("conversion");
                return f;
            });
            Reply(context, new { Status = Status("0", "OK"), data = new { count = files.Count, list = page } });
        }

        private static bool Matches(JToken condition, JObject file)
        {
            if (condition is JArray all)
            {
                return all.All(c => Matches(c, file));
            }
            var group = (JObject)condition;
            if (group["criteria"] == null)
            {
                var any = group.Properties().Where(p => p.Name.All(char.IsDigit)).Select(p => p.Value).ToList();
                return any.Count == 0 || any.Any(c => Matches(c, file));
            }
            string value = Field(file, (string)group["criteria"]);
            string from = (string)group["fromValue"] ?? string.Empty;
            switch ((string)group["operation"])
            {
                case "exact_match":
                    return value == from;
                case "substr":
                    return value.IndexOf(from, StringComparison.OrdinalIgnoreCase) >= 0;
                case "range":
                    DateTime time = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    return time >= DateTime.Parse(from, CultureInfo.InvariantCulture) && time < DateTime.Parse((string)group["toValue"], CultureInfo.InvariantCulture).AddDays(1);
                case "past":
                    double amount = double.Parse(from, CultureInfo.InvariantCulture);
                    DateTime since = (string)group["toValue"] == "hr" ? DateTime.Now.AddHours(-amount) : DateTime.Now.AddDays(-amount);
                    return DateTime.Parse(value, CultureInfo.InvariantCulture) >= since;
                default:
                    return false;
            }
        }

        private static string Field(JObject file, string criteria)
        {
            string name = criteria == "upload_time" ? "timestamp" : criteria == "check_out_to_link" ? "check_out_to" : criteria;
            return (string)file[name] ?? string.Empty;
        }

        private static List<Entry> Requested(List<KeyValuePair<string, string>> form) =>
            form.Where(p => p.Key == "testInstanceIds[]").Select(p => entries.FirstOrDefault(e => e.testinstanceids == p.Value))
                .Concat(form.Where(p => p.Key == "files[]").Select(p => entries.FirstOrDefault(e => e.FileName == p.Value))).ToList();

        private static void Transfer(HttpListenerContext context, string login, List<KeyValuePair<string, string>> form, bool checkOut)
        {
            var requested = Requested(form);
            var status = requested.Select(e => e == null ? new { file_name = "", TestInstanceID = "", Code = "1", Text = "The file is not in the vault." }
                : checkOut && !string.IsNullOrEmpty(e.check_out_to) && e.check_out_to != login
                    ? new { file_name = e.FileName, TestInstanceID = e.testinstanceids, Code = "1", Text = e.FileName + " is checked out to " + e.check_out_to.Trim() + "." }
                    : new { file_name = e.FileName, TestInstanceID = e.testinstanceids, Code = "0", Text = "OK" }).ToList();
            if (status.Count == 0 || status.Any(s => s.Code != "0"))
            {
                Reply(context, new { Status = Status("1", status.Count == 0 ? "No file was named." : "Refused."), Data = new { fileurl = "", status } });
                return;
            }
            if (checkOut)
            {
                requested.ForEach(e => e.check_out_to = login);
                Save();
            }
            string key = Guid.NewGuid().ToString("N");
            if (requested.Count == 1)
            {
                string id = requested[0].testinstanceids;
                Downloads[key] = () => File.ReadAllBytes(Path.Combine(folder, "files", id));
                DownloadNames[key] = requested[0].FileName;
            }
            else
            {
                var names = requested.Select(e => new { e.FileName, e.testinstanceids }).ToList();
                Downloads[key] = () =>
                {
                    using (var memory = new MemoryStream())
                    {
                        using (var zip = new ZipArchive(memory, ZipArchiveMode.Create))
                        {
                            foreach (var name in names)
                            {
                                using (Stream entry = zip.CreateEntry(name.FileName).Open())
                                {
                                    byte[] bytes = File.ReadAllBytes(Path.Combine(folder, "files", name.testinstanceids));
                                    entry.Write(bytes, 0, bytes.Length);
                                }
                            }
                        }
                        return memory.ToArray();
                    }
                };
                DownloadNames[key] = "Multiple.zip";
            }
            Reply(context, new { Status = Status("0", "OK"), Data = new { fileurl = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/files/" + key, status } });
        }

        private static void Discard(HttpListenerContext context, string login, List<KeyValuePair<string, string>> form)
        {
            var requested = Requested(form);
            var data = requested.Select(e => e == null ? Status("1", "The file is not in the vault.")
                : e.check_out_to != login ? Status("1", e.FileName + " is not checked out to you.") : Status("0", "OK")).ToList();
            if (data.Count > 0 && data.All(d => d.Code == "0"))
            {
                requested.ForEach(e => e.check_out_to = null);
                Save();
            }
            Reply(context, new { Status = Status(data.Count > 0 && data.All(d => d.Code == "0") ? "0" : "1", "Discard"), data });
        }

        private static void Receive(HttpListenerContext context, string login, string contentType, byte[] body, bool upload)
        {
            var parts = Multipart(body, contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + "boundary=".Length));
            string comment = parts.Where(p => p.Item1 == "comment").Select(p => Encoding.UTF8.GetString(p.Item3)).FirstOrDefault() ?? "";
            string buId = parts.Where(p => p.Item1 == "buId").Select(p => Encoding.UTF8.GetString(p.Item3)).FirstOrDefault() ?? "";
            var file = parts.FirstOrDefault(p => p.Item2 != null);
            var existing = file == null ? null : entries.FirstOrDefault(e => e.FileName == file.Item2);
            string error = file == null ? "No file was sent."
                : upload && existing != null ? file.Item2 + " is already in the vault; check it out to change it."
                : !upload && (existing == null || existing.check_out_to != login) ? file.Item2 + " is not checked out to you." : null;
            if (error != null)
            {
                Console.WriteLine("  refused: " + error);
                Reply(context, new { status = Status("1", error), data = new { count = 1, list = new[] { new { file_name = file?.Item2, Code = "1", Text = error } } } });
                return;
            }
            Entry entry = existing ?? new Entry { testinstanceids = Guid.NewGuid().ToString("N"), FileName = file.Item2, direction = "A-B" };
            entry.TestType = Types.TryGetValue(Path.GetExtension(file.Item2), out string type) ? type : "";
            entry.conversion = entry.TestType.Length > 0 ? "0" : "1";
            entry.jobid = entry.jobid ?? Path.GetFileNameWithoutExtension(file.Item2);
            entry.timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            entry.modified_by = login.Trim();
            entry.check_in_comments = comment;
            entry.check_out_to = null;
            var units = Units();
            if (int.TryParse(buId, out int unit) && unit >= 1 && unit <= units.Count)
            {
                entry.business_unit = units[unit - 1][0];
            }
            entry.business_unit = entry.business_unit ?? (units.Count > 0 ? units[0][0] : "");
            File.WriteAllBytes(Path.Combine(folder, "files", entry.testinstanceids), file.Item3);
            if (existing == null)
            {
                entries.Add(entry);
            }
            Save();
            Reply(context, new { status = Status("0", "OK"), data = new { count = 1, list = new[] { new { file_name = entry.FileName, TestInstanceID = entry.testinstanceids, Code = "0", Text = "OK" } } } });
        }

        /// <summary>The parts of a multipart body as (field name, file name or null, content).</summary>
        private static List<Tuple<string, string, byte[]>> Multipart(byte[] body, string boundary)
        {
            var parts = new List<Tuple<string, string, byte[]>>();
            byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
            int first = IndexOf(body, marker, 0);
            // The line breaks are the client's own (CRLF on Windows, LF under Mono): the ones before the first marker.
            byte[] newLine = first > 0 ? body.Take(first).ToArray() : Encoding.ASCII.GetBytes("\r\n");
            byte[] separator = newLine.Concat(marker).ToArray();
            int position = first;
            while (position >= 0)
            {
                int start = position + marker.Length;
                if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-')
                {
                    break;
                }
                start += newLine.Length;
                int next = IndexOf(body, separator, start);
                int end = next < 0 ? body.Length : next;
                byte[] headerEnd = newLine.Concat(newLine).ToArray();
                int split = IndexOf(body, headerEnd, start);
                if (split < 0 || split > end)
                {
                    break;
                }
                string headers = Encoding.UTF8.GetString(body, start, split - start);
                int contentStart = split + headerEnd.Length;
                string name = Regex.Match(headers, "name=\"([^\"]*)\"").Groups[1].Value;
                Match fileName = Regex.Match(headers, "filename=\"([^\"]*)\"");
                parts.Add(Tuple.Create(name, fileName.Success ? fileName.Groups[1].Value : null, body.Skip(contentStart).Take(end - contentStart).ToArray()));
                position = next < 0 ? -1 : next + newLine.Length;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = Math.Max(from, 0); i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static List<KeyValuePair<string, string>> Form(byte[] body) =>
            Encoding.UTF8.GetString(body).Split('&').Where(p => p.Length > 0).Select(p =>
            {
                int equals = p.IndexOf('=');
                return equals < 0 ? new KeyValuePair<string, string>(p, "")
                    : new KeyValuePair<string, string>(HttpUtility.UrlDecode(p.Substring(0, equals)), HttpUtility.UrlDecode(p.Substring(equals + 1)));
            }).ToList();

        private static string Value(List<KeyValuePair<string, string>> form, string key) => form.Where(p => p.Key == key).Select(p => p.Value).FirstOrDefault();

        private static List<string[]> Units() =>
            File.ReadAllLines(Path.Combine(folder, "units.txt")).Where(l => l.Contains(";")).Select(l => l.Split(';')).ToList();

        private sealed class StatusInfo
        {
            public string Code { get; set; }
            public string Text { get; set; }
        }

        private static StatusInfo Status(string code, string text) => new StatusInfo { Code = code, Text = text };

        private static void Save() => File.WriteAllText(Path.Combine(folder, "index.json"), JsonConvert.SerializeObject(entries, Formatting.Indented));

        private static void Reply(HttpListenerContext context, object reply)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
