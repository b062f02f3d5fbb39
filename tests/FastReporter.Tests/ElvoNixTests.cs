using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Services;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 165: the EC cloud vault's sign-in, against a server on this machine that refuses every sign-in (as the
    /// sign-in stand-in does), and the vault's jobs against the vault stand-in (stubs/FastReporter.ElvoNixServer).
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

        /// <summary>The sign-in form carries the user name and password as typed, also when they hold a '+' or an '&amp;'.</summary>
        [Fact]
        public void SignInSendsTheNameAndPasswordAsTyped()
        {
            using (var listener = new HttpListener())
            {
                int port = 18723;
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string body = null;
                var server = new Thread(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    context.Response.StatusCode = 401;
                    context.Response.Close();
                });
                server.Start();

                new AuthenticationService().Login("tech+1@example.com", "p&ss+word", false, "http://127.0.0.1:" + port);

                server.Join(5000);
                var fields = body.Split('&').Select(field => field.Split('=')).ToDictionary(field => WebUtility.UrlDecode(field[0]), field => WebUtility.UrlDecode(field.Length > 1 ? field[1] : ""));
                Assert.Equal("tech+1@example.com", fields["username"]);
                Assert.Equal("p&ss+word", fields["password"]);
            }
        }

        /// <summary>Starts a program of the tree beside the tests and waits until it listens on the TCP port.</summary>
        internal static Process StartServer(string exe, int port, params string[] args)
        {
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return process;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            process.Kill();
            throw new TimeoutException(exe + " does not listen on " + port);
        }

        [Fact]
        public void AFileUploadedToTheVaultIsCheckedOutWithItsContentAndItsCheckOutDiscarded()
        {
            string vault = Path.Combine(Path.GetTempPath(), "fr-vault-" + Guid.NewGuid().ToString("N"));
            string local = vault + "-local";
            Directory.CreateDirectory(local);
            string measurement = Path.Combine(local, "feeder.iolm");
            File.WriteAllBytes(measurement, new byte[] { 1, 2, 3, 4, 5 });
            const int port = 18721;
            Process server = StartServer("FastReporter.ElvoNixServer.exe", port, "http://127.0.0.1:" + port + "/", vault);
            try
            {
                Assert.Equal("0", new AuthenticationService().Login("tech1", "secret", false, "http://127.0.0.1:" + port).Code);
                var operations = new ECOperations();
                var checkInCheckOut = CheckInCheckOutOperations.GetInstance();

                Assert.True(operations.UploadFile(measurement, "first", out string error, "1"), error);
                Assert.False(checkInCheckOut.IsFileCheckOut("feeder.iolm"));
                string checkedOut = Path.Combine(local, "out");
                Directory.CreateDirectory(checkedOut);
                Assert.True(operations.CheckOutFile("feeder.iolm", checkedOut, out error, string.Empty), error);
                Assert.Equal(File.ReadAllBytes(measurement), File.ReadAllBytes(Path.Combine(checkedOut, "feeder.iolm")));
                Assert.True(checkInCheckOut.IsFileCheckOut("feeder.iolm"));
                Assert.True(checkInCheckOut.AllowCheckIn("feeder.iolm"));
                string instance = checkInCheckOut.GetInstanceId("feeder.iolm");
                Assert.False(string.IsNullOrEmpty(instance));

                Assert.True(operations.DiscardCheckOutFile("feeder.iolm", checkedOut, out error, instance), error);
                Assert.False(checkInCheckOut.IsFileCheckOut("feeder.iolm"));
            }
            finally
            {
                server.Kill();
                Directory.Delete(vault, true);
                Directory.Delete(local, true);
            }
        }

        /// <summary>
        /// 010's EcBrowserWindow holds the browser and is only later turned into a child of the left dock; a window made
        /// for the browser while it has no parent stays outside that dock under Mono, and the browser shown at sign-in
        /// stays blank (X11 BadMatch).
        /// </summary>
        [Fact]
        public void TheBrowserMakesNoWindowBeforeTheDockHoldsIt()
        {
            using (var browser = new Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser())
            {
                Assert.False(browser.IsHandleCreated);
            }
        }

        /// <summary>
        /// The column filter popup opens over the list on a press on a column header, and a click anywhere else in the
        /// browser closes it (165's item_Click, joined to every control, the list's own window too). Mono raises the
        /// list's click on the release of that press though the pointer is then over the popup; like Windows, the
        /// list takes only a click released over itself, so the popup stays open, and a click on the list closes it.
        /// </summary>
        [Fact]
        public void TheColumnFilterStaysOpenWhenThePressThatOpenedItIsReleasedOverIt()
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using (var form = new System.Windows.Forms.Form { ClientSize = new System.Drawing.Size(800, 600) })
            using (var browser = new Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser { Dock = System.Windows.Forms.DockStyle.Fill })
            {
                form.Controls.Add(browser);
                form.Show();
                var grid = (System.Windows.Forms.Control)typeof(Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser).GetField("grdElvoNixTable", flags).GetValue(browser);
                var popup = (System.Windows.Forms.Control)typeof(Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser).GetField("filterOnColumnCtr", flags).GetValue(browser);
                var list = grid.Controls[0];
                Action releaseOnList = () => typeof(System.Windows.Forms.Control).GetMethod("OnClick", flags).Invoke(list, new object[] { EventArgs.Empty });
                popup.Location = new System.Drawing.Point(grid.Left + 10, grid.Top + 10);
                popup.Visible = true;
                popup.BringToFront();
                System.Windows.Forms.Application.DoEvents();

                System.Windows.Forms.Cursor.Position = popup.PointToScreen(new System.Drawing.Point(5, 5));
                releaseOnList();
                Assert.True(popup.Visible);

                System.Windows.Forms.Cursor.Position = grid.PointToScreen(new System.Drawing.Point(grid.Width - 10, grid.Height - 10));
                releaseOnList();
                Assert.False(popup.Visible);
            }
        }

        /// <summary>
        /// The EC browser's texts (165's Resources.resx, written for the build: the list's context menu, the auto
        /// refresh bar, the buttons' tips, the messages) read what they do, not their key's name; only the keys whose
        /// words are their label (column and filter names) keep them.
        /// </summary>
        [Fact]
        public void NoEcBrowserTextReadsItsKeysName()
        {
            var labelsNamedByTheirKey = ("BusinessUnit CableID CheckIn CheckInComments CheckOut CheckOutTo CustomRange DiscardCheckOut ElementConnectorLoss "
                + "ElementConnectorReflectance ElementsCount ElementSpliceLoss ElementSplitterLoss ElementSplitterReflectance EventConnectorLoss EventReflectance "
                + "EventsCount EventSectionAttenuation EventSpliceLoss FiberID GlobalPass_Fail Identifier1 Identifier2 Identifier3 Identifier4 Identifier5 "
                + "InsertionLoss JobID Last30Days Last365Days Last7Days LinkLength LinkLoss LinkORL LocationA LocationB LossAverage MAXIMUM_DISPERSION MaximumValue "
                + "MinimumValue Modified_By MoreColumns NoToAll OperatorA RestoreDefault SelectAll SpanLength SpanLoss SpanORL TestDate TestType ViewReadOnly YesToAll").Split(' ');
            var resources = new System.Resources.ResourceManager("Ralsanex.FastReporter.ElvoNix.Properties.Resources", typeof(Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser).Assembly);
            string Words(string text) => string.Join(" ", System.Text.RegularExpressions.Regex.Matches(text, "[A-Z]+(?![a-z])|[A-Z]?[a-z]+|[0-9]+")
                .Cast<System.Text.RegularExpressions.Match>().Select(word => word.Value.ToLowerInvariant()));
            var keyNames = resources.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).Cast<System.Collections.DictionaryEntry>()
                .Where(entry => entry.Value is string && Words((string)entry.Key).Contains(" ") && !labelsNamedByTheirKey.Contains((string)entry.Key) && Words((string)entry.Value) == Words((string)entry.Key))
                .Select(entry => entry.Key);

            Assert.Empty(keyNames);
        }

        /// <summary>
        /// The OPM filter with a wavelength and power limits ticks a test only when a reading at that wavelength is within
        /// the limits; the wavelength alone, or a reading at another wavelength within them, is not enough.
        /// </summary>
        [Fact]
        public void TheOpmFilterTicksATestOnlyByItsPowerAtTheChosenWavelength()
        {
            var assembly = typeof(Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser).Assembly;
            var table = new System.Data.DataTable();
            table.Columns.Add("SelectColumn", typeof(bool));
            table.Columns.Add("TestType", typeof(string));
            table.Columns.Add("FileObjects", typeof(object));
            foreach (string power in new[] { "-30", "-5" })
            {
                table.Rows.Add(false, "OPM", new List<Ralsanex.FastReporter.ElvoNix.MeasurementFile> { new Ralsanex.FastReporter.ElvoNix.MeasurementFile { opm_results = new List<Ralsanex.FastReporter.ElvoNix.OpmResult> {
                    new Ralsanex.FastReporter.ElvoNix.OpmResult { WAVELENGTH = "1310", POWER = "-5" }, new Ralsanex.FastReporter.ElvoNix.OpmResult { WAVELENGTH = "1550", POWER = power } } } });
            }
            using (var grid = new C1.Win.C1FlexGrid.C1FlexGrid())
            using (var filter = (System.Windows.Forms.Control)Activator.CreateInstance(assembly.GetType("Ralsanex.FastReporter.ElvoNix.UI.OpmFilter"), true))
            {
                grid.Cols.Fixed = 0;
                grid.DataSource = table;
                string powerParameter = new System.Resources.ResourceManager("Ralsanex.FastReporter.ElvoNix.Properties.Resources", assembly).GetString("POWER");
                filter.GetType().GetMethod("SelectOpmMeasurements", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(filter, new object[] { grid, "1550", -10.0, "\u2264", powerParameter, "\u2264", 0.0 });
            }

            Assert.Equal(new[] { false, true }, table.Rows.Cast<System.Data.DataRow>().Select(row => (bool)row["SelectColumn"]));
        }
    }
}
