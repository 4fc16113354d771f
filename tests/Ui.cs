using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Wiegand_Monitor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wiegand_Monitor.Tests
{
    /// <summary>
    /// Reaches the forms' controls and drives them the way a user does, in a fresh working folder.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Starts the main window as Main does, in a new empty working folder.</summary>
        public static frmMain StartMain(bool newFolder = true)
        {
            if (newFolder)
                NewFolder();
            ClassUnit.customwiegandlist.Clear();
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static void NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
        }

        public static void PumpUntil(Func<bool> done, int milliseconds = 6000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>Runs act on the first open form that matches, once a modal loop shows it.</summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        act(f);
                        return;
                    }
            };
            timer.Start();
        }

        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }

    /// <summary>A pseudo-terminal pair: the program opens the slave, the test writes reader frames to the master.</summary>
    sealed class Pty : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);

        int master;
        public readonly string SlavePath;
        string link;

        public Pty()
        {
            master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
        }

        /// <summary>Lists the slave among the serial ports, as /dev/ttyUSB&lt;n&gt;.</summary>
        public string Link(int n)
        {
            link = "/dev/ttyUSB" + n;
            File.Delete(link);
            Assert.Equal(0, symlink(SlavePath, link));
            return link;
        }

        /// <summary>Takes the reader away, as stopping the stand-in does: the link goes and the master end closes.</summary>
        public void Unplug()
        {
            if (link != null)
                File.Delete(link);
            if (master >= 0)
                close(master);
            master = -1;
        }

        public void Write(byte[] bytes)
        {
            write(master, bytes, (IntPtr)bytes.Length);
            Thread.Sleep(100);
        }

        /// <summary>A reader frame: header, bit count at 11, bits big-endian at 16..23, sum of 4..23 at 24.</summary>
        public static byte[] Frame(ulong bits, int count)
        {
            byte[] frame = new byte[25];
            frame[0] = frame[1] = frame[2] = 0xFF;
            frame[3] = 0x55;
            frame[11] = (byte)count;
            for (int i = 0; i < 8; i++)
                frame[23 - i] = (byte)(bits >> (8 * i));
            int sum = 0;
            for (int i = 4; i < 24; i++)
                sum += frame[i];
            frame[24] = (byte)sum;
            return frame;
        }

        public static byte[] Frame(string bits)
        {
            return Frame(Convert.ToUInt64(bits, 2), bits.Length);
        }

        public void Dispose()
        {
            Unplug();
        }
    }
}
