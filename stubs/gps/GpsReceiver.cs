// Stand-in for the GPS receiver (a serial NMEA 0183 device) of the GPS service (100). It opens a
// pseudo-terminal, links its device at the path given (e.g. $SERIAL_PORTS_DIR/COM5, which the kernel32
// stand-in opens for "\\.\COM5") and writes the sentences of an NMEA file to it in a loop, two a second,
// each ended with the host's line end (the service's NewLine). Lines starting with '#' are skipped.
// Sentences nobody reads are dropped, as on a serial line.
// Usage: GpsReceiver.exe <nmea file> <link path>; it runs until killed.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

public sealed class GpsReceiver : IDisposable
{
    const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;

    [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
    [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
    [DllImport("libc")] static extern IntPtr ptsname(int fd);
    [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
    [DllImport("libc")] static extern int close(int fd);
    [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
    [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
    [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
    [DllImport("libc")] static extern void cfmakeraw(byte[] termios);

    readonly int master, slave;
    readonly string link;
    readonly byte[][] sentences;
    readonly Thread thread;
    volatile bool stop;

    public GpsReceiver(string nmeaFile, string link)
    {
        sentences = File.ReadAllLines(nmeaFile).Where(l => l.Length > 0 && !l.StartsWith("#"))
            .Select(l => Encoding.ASCII.GetBytes(l + Environment.NewLine)).ToArray();
        master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
        string device = Marshal.PtrToStringAnsi(ptsname(master));
        // Kept open so that the line stays up between the service's sessions; raw, so nothing is echoed or translated.
        slave = open(device, O_RDWR | O_NOCTTY);
        byte[] termios = new byte[256];
        tcgetattr(slave, termios);
        cfmakeraw(termios);
        tcsetattr(slave, 0, termios);
        this.link = link;
        File.Delete(link);
        if (symlink(device, link) != 0)
            throw new IOException("cannot link " + link + ": errno " + Marshal.GetLastWin32Error());
        thread = new Thread(Send) { IsBackground = true };
        thread.Start();
    }

    void Send()
    {
        for (int i = 0; !stop; i = (i + 1) % sentences.Length)
        {
            write(master, sentences[i], (IntPtr)sentences[i].Length);
            Thread.Sleep(500);
        }
    }

    public void Dispose()
    {
        stop = true;
        thread.Join();
        File.Delete(link);
        close(slave);
        close(master);
    }

    static void Main(string[] args)
    {
        using (new GpsReceiver(args[0], args[1]))
        {
            Console.WriteLine("GPS receiver on " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
