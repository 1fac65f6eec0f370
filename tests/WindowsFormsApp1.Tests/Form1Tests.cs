using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp1.Tests
{
    /// <summary>
    /// Drives Form1 as a user does, against the scripted Peer, pumping the form's message loop on
    /// the test's thread. The tests of this class run one at a time.
    /// </summary>
    public sealed class Form1Tests : IDisposable
    {
        private readonly Peer peer = new Peer();
        private readonly Form1 form = new Form1();

        public Form1Tests()
        {
            form.Show();
        }

        public void Dispose()
        {
            if (Get<Button>("btnStart").Text == "停止")
                Get<Button>("btnStart").PerformClick();
            Pump(200);
            form.Dispose();
            peer.Dispose();
        }

        private T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        private static void Pump(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        private static void WaitFor(Func<bool> done, int milliseconds = 5000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>Clicks 连接设备 and waits until the initial read is over.</summary>
        private void Connect()
        {
            Get<Button>("btnStart").PerformClick();
            WaitFor(() => Get<bool>("cshdes"));
        }

        private static bool IsLevelRead(string command)
        {
            return command.StartsWith("ML");
        }

        /// <summary>
        /// Moves a slider as a user does and returns the commands that the move sent, once the
        /// level cycle has resumed after them.
        /// </summary>
        private string[] Move(string trackBar, int value)
        {
            int mark = peer.Received.Length;
            TrackBar bar = Get<TrackBar>(trackBar);
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
            Func<string[]> sent = () => peer.Received.Skip(mark).SkipWhile(IsLevelRead).ToArray();
            WaitFor(() => sent().Length > 0 && sent().Any(IsLevelRead));
            return sent().TakeWhile(c => !IsLevelRead(c)).ToArray();
        }

        /// <summary>
        /// Hands the next modal window other than the form to close, from a Forms timer that ticks
        /// inside that window's own message loop.
        /// </summary>
        private void WhenModal(Action<Form> close)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (modal == null)
                    return;
                timer.Dispose();
                close(modal);
            };
            timer.Start();
        }

        [Fact]
        public void ProgramOpensTheMainWindow()
        {
            string button = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form main = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f != form && f.Visible);
                if (main == null)
                    return;
                timer.Dispose();
                button = main.Controls["btnStart"].Text;
                main.Close();
            };
            timer.Start();
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal("连接设备", button);
        }
    }
}
