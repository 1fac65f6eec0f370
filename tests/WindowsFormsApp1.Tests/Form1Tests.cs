/*
 * Drives Form1 through its private fields, read by reflection, with a Peer listening on the device
 * port. xUnit builds a new instance of the class for each test, so every test gets its own Peer
 * and form, and Dispose tears both down. Form messages, Forms timers and marshalled callbacks run
 * only when Pump calls DoEvents on the test thread, so every wait goes through Pump or WaitFor.
 * Connect, Move and WhenModal then act as the user does.
 */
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
        /// <summary>
        /// The peer is created before the form, so it is already listening when any test clicks to
        /// connect.
        /// </summary>
        private readonly Peer peer = new Peer();
        private readonly Form1 form = new Form1();
        /// <summary>
        /// These are the four gain sliders for inputs 1 to 4, paired with MG1 to MG4 in the theory
        /// data below.
        /// </summary>
        private static readonly string[] GainBars = { "tBarVcsInGx", "tBarUHFMicGx", "tBarMicinGx", "tBarMic2inGx" };

        public Form1Tests()
        {
            // Showing the form makes its buttons visible and enabled, which PerformClick needs
            // before it raises Click.
            form.Show();
        }

        public void Dispose()
        {
            // A test that ends while still connected is disconnected here, so the form closes its
            // socket before the peer stops.
            if (Get<Button>("btnStart").Text == "停止")
                Get<Button>("btnStart").PerformClick();
            // The condition is never true, so this pumps for the full 200 ms and lets messages
            // queued by the disconnect run before disposal.
            Pump(() => false, 200);
            form.Dispose();
            peer.Dispose();
        }

        private T Get<T>(string field)
        {
            // A wrong field name makes GetField return null and throw here. Get<bool> unboxes the
            // field's value.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        /// <summary>Pumps the form's messages until done or the time is up; says whether done.</summary>
        private static bool Pump(Func<bool> done, int milliseconds)
        {
            // The deadline is checked only between pumps, and done is checked once more at the
            // end, so a condition that turns true on the last pump still counts.
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < until)
            {
                // Queued window messages, timer ticks and Invoke callbacks for the form all run on
                // this thread during this call.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return done();
        }

        private static void WaitFor(Func<bool> done)
        {
            // The test fails if the condition is not met within 5 s.
            Assert.True(Pump(done, 5000));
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
            // Commands sent before the move are left out by skipping this many received entries.
            int mark = peer.Received.Length;
            TrackBar bar = Get<TrackBar>(trackBar);
            bar.Value = value;
            // Setting Value raises only ValueChanged, so OnScroll is invoked to raise Scroll as a
            // user drag would.
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
            // Level reads still in flight from before the move are skipped. For example, ML2r,
            // MG10, XG12-5, ML1r becomes MG10, XG12-5, ML1r.
            Func<string[]> sent = () => peer.Received.Skip(mark).SkipWhile(IsLevelRead).ToArray();
            // A level read after the move's commands shows that the cycle has resumed, so the
            // move's sequence is complete.
            WaitFor(() => sent().Length > 0 && sent().Any(IsLevelRead));
            return sent().TakeWhile(c => !IsLevelRead(c)).ToArray();
        }

        /// <summary>
        /// Hands the next modal window other than the form to close, from a Forms timer that ticks
        /// inside that window's own message loop.
        /// </summary>
        private void WhenModal(Action<Form> close)
        {
            // A Forms timer ticks on this thread, including inside a modal window's own message
            // loop, where the test thread is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                if (modal == null)
                    return;
                // The timer is disposed before close runs, so close runs only once.
                timer.Dispose();
                close(modal);
            };
            timer.Start();
        }

        [Fact]
        public void ProgramOpensTheMainWindow()
        {
            string button = null;
            // This timer finds the main window opened by Main, which is any visible Form1 other
            // than the test's own form.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form main = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f != form && f.Visible);
                if (main == null)
                    return;
                timer.Dispose();
                button = main.Controls["btnStart"].Text;
                // Closing that window ends Application.Run, so the Invoke below returns.
                main.Close();
            };
            timer.Start();
            // Main takes no parameters and blocks here until the timer closes its window.
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal("连接设备", button);
        }

        [Fact]
        public void ConnectsAndDisconnects()
        {
            Connect();
            Assert.Equal("停止", Text("btnStart"));
            Assert.Contains("连接成功...", Text("rbDisplay"));

            Get<Button>("btnStart").PerformClick();
            Assert.Equal("连接设备", Text("btnStart"));
            Assert.Contains("已关闭连接", Text("rbDisplay"));

            // The device hangs up: the form drops the connection at once, not at the watchdog.
            Pump(() => false, 100);
            Connect();
            // The throw ends the peer's accept loop, which closes the client socket as a hang-up
            // would.
            peer.Reply = c => { throw new IOException(); };
            DateTime hangUp = DateTime.Now;
            WaitFor(() => Text("btnStart") == "连接设备");
            // The hang-up must be noticed within 1 s, well inside the 1.5 s silence limit tested
            // below.
            Assert.InRange((DateTime.Now - hangUp).TotalMilliseconds, 0, 1000);
        }

        [Fact]
        public void ConnectFailsWithNothingListening()
        {
            // With the listener stopped, nothing accepts on the port, so the connection attempt
            // fails.
            peer.Dispose();
            Get<Button>("btnStart").PerformClick();
            WaitFor(() => Text("rbDisplay").Contains("错误：连接失败"));
            Assert.Equal("连接设备", Text("btnStart"));
        }

        [Fact]
        public void InitialReadPutsTheGainsOnTheSliders()
        {
            // VCS-IN holds gain on both sides, so it is cleared; the others keep one side.
            peer.Values["MG1"] = "5";
            peer.Values["XG12"] = "-7";
            peer.Values["XG21"] = "-12";
            peer.Values["MG3"] = "8";
            // The 3 shows that the initial read overwrites whatever the slider held.
            Get<TrackBar>("tBarVcsInGx").Value = 3;
            Connect();

            // Input 1 holds MG 5 and XG -7, so both sides are set to 0. Input 2 has only XG -12,
            // so it is left alone.
            Assert.Equal(new[] { "ML1r", "ML2r", "ML3r", "ML4r", "MG1r", "XG12r", "MG10", "XG120",
                "MG2r", "XG21r", "ML1r", "MG3r", "XG33r", "ML1r", "MG4r", "XG43r", "ML1r" },
                peer.Received.Take(17));
            // XG values show as negative slider positions and MG values as positive ones.
            Assert.Equal(new[] { 0, -12, 8, 0 }, GainBars.Select(bar => Get<TrackBar>(bar).Value));
            Assert.Equal(new[] { "0", "-12", "8", "0" }, new[] { "lbVcsInGm", "lbLineInGm", "lbMicInGm", "lbMic2InGm" }.Select(Text));
        }

        [Fact]
        public void InitialReadClearsEveryInputHoldingBothSides()
        {
            foreach (string key in new[] { "MG1", "MG2", "MG3", "MG4" })
                peer.Values[key] = "4";
            foreach (string key in new[] { "XG12", "XG21", "XG33", "XG43" })
                peer.Values[key] = "-4";
            foreach (string bar in GainBars)
                Get<TrackBar>(bar).Value = 3;
            Connect();

            // Inputs 3 and 4 read only XG33 and XG43, yet each clears two XG keys: XG31 and XG33,
            // and XG41 and XG43.
            Assert.Equal(new[] { "MG10", "XG120", "MG20", "XG210", "MG30", "XG310", "XG330", "MG40", "XG410", "XG430" },
                peer.Received.Where(c => !c.EndsWith("r")));
            Assert.All(GainBars, bar => Assert.Equal(0, Get<TrackBar>(bar).Value));
        }

        [Fact]
        public void LevelMetersShowTheLevels()
        {
            peer.Values["ML1"] = "-35";
            peer.Values["ML2"] = "-99";
            peer.Values["ML3"] = "-60";
            peer.Values["ML4"] = "0";
            Connect();

            string[] bars = { "pBarVcsM", "pBarLineM", "pBarMicM", "pBarMic2M" };
            // The expected meter values are 100 plus the level, with a level of 0 shown as 99 (-35
            // gives 65).
            WaitFor(() => bars.Select(b => Get<ProgressBar>(b).Value).SequenceEqual(new[] { 65, 1, 40, 99 }));
            // The labels show the level as received.
            Assert.Equal(new[] { "-35", "-99", "-60", "0" }, new[] { "lBVcsM", "lBLineM", "lBMicM", "lBMic2M" }.Select(Text));
        }

        /// <summary>
        /// Each move clears the other side first only while the last reply for it was non-zero.
        /// </summary>
        [Theory]
        [InlineData("tBarVcsInGx", "lbVcsInGm", "MG1", "XG12")]
        [InlineData("tBarUHFMicGx", "lbLineInGm", "MG2", "XG21")]
        [InlineData("tBarMicinGx", "lbMicInGm", "MG3", "XG31 XG33")]
        [InlineData("tBarMic2inGx", "lbMic2InGm", "MG4", "XG41 XG43")]
        public void GainSliderSendsTheSequenceForItsMove(string trackBar, string label, string mg, string xgs)
        {
            // A non-zero MG before the first move forces the first negative move to clear MG
            // first.
            peer.Values[mg] = "8";
            Connect();
            Func<int, string[]> xg = value => xgs.Split(' ').Select(prefix => prefix + value).ToArray();

            // MG is 8, so the move to -5 sends MG 0 and then the XG value.
            Assert.Equal(new[] { mg + "0" }.Concat(xg(-5)), Move(trackBar, -5));
            Assert.Equal("-5", Text(label));
            // MG's last value is already 0, so only XG is sent.
            Assert.Equal(xg(-3), Move(trackBar, -3));
            // XG's last value is -3, so XG is cleared before MG is set to 6.
            Assert.Equal(xg(0).Concat(new[] { mg + "6" }), Move(trackBar, 6));
            Assert.Equal("6", Text(label));
            Assert.Equal(new[] { mg + "2" }, Move(trackBar, 2));
            // Moving to 0 from 2 sends MG 0 and then XG 0.
            Assert.Equal(new[] { mg + "0" }.Concat(xg(0)), Move(trackBar, 0));
            Assert.Equal("0", Text(label));
        }

        [Fact]
        public void SaveToDeviceShowsTheSuccessMessage()
        {
            Connect();
            Form shown = null;
            // The handler is armed before the click, because the click may block in the message
            // box's modal loop until the box is closed.
            WhenModal(box => { shown = box; box.Close(); });
            Get<Button>("btnSave").PerformClick();
            WaitFor(() => shown != null);
            Assert.Contains("SSs1", peer.Received);
        }

        [Fact]
        public void SaveToComputerWritesTheSliderValues()
        {
            // A GUID name keeps this test's file apart from anything else in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            Get<TrackBar>("tBarVcsInGx").Value = 5;
            Get<TrackBar>("tBarUHFMicGx").Value = -3;
            Get<TrackBar>("tBarMic2inGx").Value = 20;
            WhenModal(dialog =>
            {
                // The editable combo box in the modal window is taken as the path field, and its
                // accept button confirms the save.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            });
            Get<Button>("btnSave_file").PerformClick();

            // MIC1in is 0 because its slider was never moved. Each line ends in "db" and CRLF.
            Assert.Equal("VCSin调整： 5db\r\nLinein调整：-3db\r\nMIC1in调整：0db\r\nMIC2in调整：20db\r\n", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void ErrReplySendsTheSameStepAgain()
        {
            // Once during the initial read (MG2r) and once in the level cycle after it (the
            // second ML3r).
            int mg2 = 0, ml3 = 0;
            // The counters advance only for matching commands, because of short-circuiting. The
            // first MG2r and the second ML3r get ERR, and every other command is answered
            // normally.
            peer.Reply = c => (c == "MG2r" && ++mg2 == 1) || (c == "ML3r" && ++ml3 == 2) ? "ERR" : peer.Answer(c);
            Connect();
            // Waiting for the third ML3r ensures that the retry after the second one has been
            // sent.
            WaitFor(() => ml3 >= 3);

            string[] sent = peer.Received;
            // The ERR must be followed directly by the same command again, so the check looks for
            // two equal commands in a row.
            Func<string, bool> twice = c => Enumerable.Range(1, sent.Length - 1).Any(i => sent[i - 1] == c && sent[i] == c);
            Assert.True(twice("MG2r"));
            Assert.True(twice("ML3r"));
        }

        [Fact]
        public void NoReplyWithin1500MsDropsTheConnection()
        {
            Connect();
            // A null reply makes the peer write nothing, so the form hears silence.
            peer.Reply = c => null;
            DateTime silent = DateTime.Now;
            WaitFor(() => Text("btnStart") == "连接设备");
            // The range allows for pump granularity around the 1.5 s no-reply limit.
            Assert.InRange((DateTime.Now - silent).TotalMilliseconds, 1400, 3000);
            Assert.Contains("已关闭连接", Text("rbDisplay"));
        }
    }
}
