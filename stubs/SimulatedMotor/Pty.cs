/*
 * Part of the simulated motor (a stand-in for the device): the pseudo terminal that takes the
 * place of its USB serial port. The simulation holds the master side and links the slave side to
 * a name such as /dev/ttyUSB0, where the programs' port lists find it. While no program has the
 * port open, what the motor sends is dropped, as a real motor's output is lost while unplugged,
 * so a program that connects later receives nothing stale.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

class Pty
{
    const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0;
    const short POLLIN = 0x01, POLLHUP = 0x10;

    [StructLayout(LayoutKind.Sequential)]
    struct PollFd
    {
        public int fd;
        public short events, revents;
    }

    [DllImport("libc")] static extern int posix_openpt(int flags);
    [DllImport("libc")] static extern int grantpt(int fd);
    [DllImport("libc")] static extern int unlockpt(int fd);
    [DllImport("libc")] static extern IntPtr ptsname(int fd);
    [DllImport("libc")] static extern int open(string path, int flags);
    [DllImport("libc")] static extern int close(int fd);
    [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
    [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
    [DllImport("libc")] static extern int symlink(string target, string link);
    [DllImport("libc")] static extern int unlink(string path);
    [DllImport("libc")] static extern int poll(PollFd[] fds, uint count, int timeout);
    [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
    [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

    readonly int master;

    /// <summary>Opens a pty in raw mode and links its slave side to the given name.</summary>
    public Pty(string link)
    {
        master = posix_openpt(O_RDWR | O_NOCTTY);
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            throw new InvalidOperationException("no pseudo terminal can be opened");
        string slave = Marshal.PtrToStringAnsi(ptsname(master));
        int fd = open(slave, O_RDWR | O_NOCTTY);
        var termios = new byte[128];
        tcgetattr(fd, termios);
        cfmakeraw(termios);
        tcsetattr(fd, TCSANOW, termios);
        close(fd);
        unlink(link);
        if (symlink(slave, link) != 0)
            throw new InvalidOperationException("cannot link " + link + " to " + slave);
        Name = link + " -> " + slave;
    }

    public string Name { get; }

    bool HostConnected(int timeout, out bool readable)
    {
        var fds = new[] { new PollFd { fd = master, events = POLLIN } };
        poll(fds, 1, timeout);
        readable = (fds[0].revents & POLLIN) != 0;
        return (fds[0].revents & POLLHUP) == 0;
    }

    /// <summary>Waits for bytes from a connected program.</summary>
    public int Read(byte[] buffer)
    {
        while (true)
        {
            bool readable;
            if (!HostConnected(100, out readable))
                Thread.Sleep(50);
            else if (readable)
            {
                int count = (int)read(master, buffer, (IntPtr)buffer.Length);
                if (count > 0) return count;
            }
        }
    }

    /// <summary>Sends to the connected program; false, with nothing sent, while none is.</summary>
    public bool Write(byte[] data)
    {
        bool readable;
        if (!HostConnected(0, out readable)) return false;
        write(master, data, (IntPtr)data.Length);
        return true;
    }
}
