// Stand-in for TightVNC's server, WinVNC.exe (not served), as the platform shell (035) uses it: its Programs tab
// starts it ("Launch TightVNC Server", -run) and stops it ("Stop TightVNC Server", -kill), and its VNC badge finds the
// server by its process name, WinVNC, and counts the viewers connected to its TCP port 5900. As the ApplicationRecorder
// does, it appends its arguments to the file named by APPLICATION_RECORDER_FILE (when set). A server serves viewers on
// port 5900 until it is stopped: each gets the RFB protocol version and stays connected until it leaves (no desktop is
// shared); -kill ends the running server. stubs/start-minishell.sh runs it on the Mono runtime linked under the name
// WinVNC, since Mono names a managed program's process after the runtime's file.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WinVNC
{
    static class Program
    {
        static int Main(string[] args)
        {
            string file = Environment.GetEnvironmentVariable("APPLICATION_RECORDER_FILE");
            if (!string.IsNullOrEmpty(file))
                File.AppendAllText(file, string.Join(" ", args) + Environment.NewLine);
            if (Array.IndexOf(args, "-kill") >= 0)
            {
                int self = Process.GetCurrentProcess().Id;
                foreach (Process server in Process.GetProcessesByName("WinVNC"))
                    if (server.Id != self)
                        server.Kill();
                return 0;
            }
            TcpListener listener = new TcpListener(IPAddress.Any, 5900);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("Port 5900: " + e.Message);
                return 1;
            }
            while (true)
            {
                TcpClient viewer = listener.AcceptTcpClient();
                new Thread(() => Serve(viewer)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient viewer)
        {
            using (viewer)
            using (NetworkStream stream = viewer.GetStream())
            {
                byte[] version = Encoding.ASCII.GetBytes("RFB 003.008\n");
                stream.Write(version, 0, version.Length);
                byte[] buffer = new byte[256];
                try
                {
                    while (stream.Read(buffer, 0, buffer.Length) > 0)
                    {
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
