/*
 * Drives a networked audio device over TCP: it connects, keeps four level meters updated and turns
 * slider moves into gain commands. The 30 ms timer1 sends one CRLF-ended command at a time, clears
 * senddes and arms Time_connect as a reply watchdog. ReceiveCallBack handles each reply on the UI
 * thread, updates fields and controls, and sets senddes again. The step index i_send picks each
 * command: a start-up sequence first reads each channel's two stored gains into the sliders, then
 * a 0-3 level cycle runs, with command sequences queued by the slider and save handlers. Losing a
 * reply or the connection resets every flag.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Created on each connect attempt; closed by the Stop path and by Time_connect_Tick.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// Stream of the current connection, set in ConnectCallBack and used for every Write in
        /// timer1_Tick_1 and for the read loop.
        /// </summary>
        private NetworkStream netStream;
        /// <summary>
        /// True only after ConnectCallBack succeeds. timer1_Tick_1 sends nothing while it is false,
        /// and the connect and stop paths and the watchdog clear it.
        /// </summary>
        private bool pos = false;
        /// <summary>
        /// Handshake flag: timer1_Tick_1 sends only while it is true and clears it, and
        /// ReceiveCallBack sets it again on a handled reply, ERR included, so at most one command
        /// is outstanding.
        /// </summary>
        private bool senddes = true;//发送线程
        /// <summary>
        /// Step index of the next command. While cshdes is false, 0-15 and 20-30 are start-up
        /// steps; while it is true, 0-3 are the level reads and 10-59 and 100 are queued command
        /// steps, so the same number means different commands in the two phases.
        /// </summary>
        private int i_send = 0;
        /// <summary>
        /// Position in the 0-3 level cycle, recorded only while i_send is below 10; one-shot steps
        /// and the last step of each sequence set i_send back to it.
        /// </summary>
        private int i_send_brekUp = 0;
        /// <summary>
        /// Start-up step just sent; an ERR reply during start-up sets i_send back to it so that
        /// step runs again.
        /// </summary>
        private int i_send_csh_brekUp = 0;
        /// <summary>
        /// Value of i_send after the running-phase switch, before the increment; an ERR reply
        /// rewinds to it. For a mid-sequence step such as 52 that is the step itself, so it is
        /// resent; after a last step it is already the cycle position, so nothing is resent.
        /// </summary>
        private int i_send_star_brekUp = 0;
        /// <summary>
        /// Set true at step 15 or 26. After that, gain replies go to the gain labels instead of the
        /// *_ck_* fields, and the slider and save handlers start acting.
        /// </summary>
        private bool cshdes = false; //是否初始化标志
        /// <summary>
        /// The eight *_ck_* fields are filled only while cshdes is false, zy from a channel's MG
        /// reply and sj from its XG reply; start-up steps 6, 9, 12 and 15 compare each pair to
        /// choose the slider value.
        /// </summary>
        private int MIC1_ck_zy_shu = 0;//通过设备查询读取控制值
        private int MIC1_ck_sj_shu = 0;//通过设备设置后读取控制值
        private int MIC2_ck_zy_shu = 0;//通过设备查询读取控制值
        private int MIC2_ck_sj_shu = 0;//通过设备设置后读取控制值
        private int VcsIn_ck_zy_shu = 0;//通过设备查询读取控制值
        private int VcsIn_ck_sj_shu = 0;//通过设备设置后读取控制值
        private int LineIn_ck_zy_shu = 0;//通过设备查询读取控制值
        private int LineIn_ck_sj_shu = 0;//通过设备设置后读取控制值
        /// <summary>
        /// Every MG or XG reply refreshes these flags in both phases. The slider handlers use them
        /// to skip zeroing the opposite side when it already reads 0.
        /// </summary>
        private bool MIC1_zy_zero = false;//初始读取值是不是0
        private bool MIC1_sj_zero = false;//设置之后读取值是不是0
        private bool MIC2_zy_zero = false;//初始读取值是不是0
        private bool MIC2_sj_zero = false;//设置之后读取值是不是0
        private bool VcsIn_zy_zero = false;//初始读取值是不是0
        private bool VcsIn_sj_zero = false;//设置之后读取值是不是0
        private bool LineIn_zy_zero = false;//初始读取值是不是0
        private bool LineIn_sj_zero = false;//设置之后读取值是不是0
        //============================================================================
        //传输其他缓存
        //发送指令
        private string MG1_send_zy = "MG10\r\n";
        /// <summary>
        /// These command fields start as the zero-value commands and are rewritten by the slider
        /// handlers, e.g. MIC-1 moved to -8 makes XG3_send_sj_o1 XG31-8 and XG3_send_sj_o3 XG33-8,
        /// each with CRLF; timer1_Tick_1 sends whatever they hold when their step comes up.
        /// </summary>
        private string MG2_send_zy = "MG20\r\n";
        private string MG3_send_zy = "MG30\r\n";
        private string MG4_send_zy = "MG40\r\n";
        private string XG3_send_sj_o1 = "XG310\r\n";
        private string XG3_send_sj_o3 = "XG330\r\n";
        private string XG4_send_sj_o1 = "XG410\r\n";
        private string XG4_send_sj_o3 = "XG430\r\n";
        private string XG1_send_sj_o2 = "XG120\r\n";
        private string XG2_send_sj_o1 = "XG210\r\n";
        //============================================================================
        private byte[] buffer = new byte[1024];
        /// <summary>
        /// Values for the four level bars: reported level plus 100, capped at 99. ReceiveCallBack
        /// writes them on the UI thread and the Sleep* worker threads read them.
        /// </summary>
        private int dbintVcs = 0;
        private int dbintMic = 0;
        private int dbintMic2 = 0;
        private int dbintLine = 0;


        public Form1()
        {

            this.InitializeComponent();
        }


        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void tbAdX_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Connects or disconnects depending on the button text, which ConnectCallBack and
        /// Time_connect_Tick keep in step with pos.
        /// </summary>
        private void btnStart_Click_1(object sender, EventArgs e)
        {
            // While a connect attempt is pending (timeout armed, not yet connected) further clicks
            // are ignored; once connected pos is true, so Stop still works while the timer serves
            // as the reply watchdog.
            if (Time_connect.Enabled == true && pos == false)
                return;
            if (btnStart.Text == "连接设备")
            {
                pos = false;
                // All counters and flags return to their start values so the new session begins
                // with the start-up read at step 0.
                i_send_brekUp = i_send_csh_brekUp = i_send_star_brekUp = i_send = 0;
                senddes = true;
                cshdes = false;
                try
                {
                    // The DeviceAddress app setting has to be a literal IP address; a missing or
                    // malformed value throws here and is reported in the status box before any
                    // connect starts.
                    IPAddress ip = IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["DeviceAddress"]);
                    tcpClient = new TcpClient(AddressFamily.InterNetwork);
                    // Connects to the DeviceAddress setting (App.config) on a fixed port. Time_connect (1500 ms) is armed
                    // here as the connect timeout, and ConnectCallBack disarms it on success.
                    // If it fires first, Time_connect_Tick closes the client and resets the
                    // button.
                    tcpClient.BeginConnect(ip, 8899, new AsyncCallback(ConnectCallBack), tcpClient);
                    Time_connect.Enabled = true;
                }
                catch (Exception ex)
                {
                    rbDisplay.AppendText("错误：" + ex.Message + "\n");
                    return;
                }

            }
            else
            {
                // Same reset as on connect; with pos false, timer1_Tick_1 stops sending at once.
                pos = false;
                i_send_brekUp = i_send_csh_brekUp = i_send_star_brekUp = i_send = 0;
                senddes = true;
                cshdes = false;
                btnStart.Text = "连接设备";
                btnStart.ForeColor = Color.LimeGreen;
                if (tcpClient != null)
                {
                    netStream.Close();
                    tcpClient.Close();
                    rbDisplay.AppendText("已关闭连接\n");
                    rbDisplay.ScrollToCaret();
                }
            }

        }
        /// <summary>
        /// Runs on a pool thread when BeginConnect completes. UI work goes through Invoke, which
        /// blocks, so the flags and button are updated before this method returns.
        /// </summary>
        private void ConnectCallBack(IAsyncResult iar)
        {
            TcpClient tc = (TcpClient)iar.AsyncState;
            try
            {
                tc.EndConnect(iar);
                iar.AsyncWaitHandle.Close();
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        rbDisplay.AppendText("连接成功...\n");
                        rbDisplay.ScrollToCaret();
                    }));
                }
                // The read loop starts before pos is set, so no command is sent until the UI block
                // below has run.
                netStream = tc.GetStream();
                netStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(ReceiveCallBack), netStream);
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Disarming the timeout keeps Time_connect_Tick from closing the new
                        // connection; setting pos lets timer1_Tick_1 start the start-up sequence.
                        Time_connect.Enabled = false;
                        pos = true;
                        btnStart.Text = "停止";
                        btnStart.ForeColor = Color.Red;
                    }));
                }
            }
            catch (Exception)
            {
                // Time_connect stays armed on failure, so it still fires and Time_connect_Tick
                // closes the client and clears the flags.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        btnStart.Text = "连接设备";
                        btnStart.ForeColor = Color.LimeGreen;
                        rbDisplay.AppendText("错误：连接失败\n");
                        rbDisplay.ScrollToCaret();
                    }));
                }
            }
        }
        /// <summary>
        /// This timer is the reply watchdog as well as the connect timeout. timer1_Tick_1 arms it
        /// after each send, and any received message disarms it. No reply within 1500 ms drops the
        /// connection and resets all state. ReceiveCallBack also calls it when the device closes the
        /// connection.
        /// </summary>
        private void Time_connect_Tick(object sender, EventArgs e)
        {
            // Disarmed first so one timeout triggers a single reset.
            Time_connect.Enabled = false;
            tcpClient.Close();
            // The closing message is shown only for an established connection; a connect attempt
            // that timed out resets silently.
            if (pos == true)
            {
                rbDisplay.AppendText("已关闭连接\n");
                rbDisplay.ScrollToCaret();
            }
            pos = false;
            i_send_brekUp = i_send_csh_brekUp = i_send_star_brekUp = i_send = 0;
            senddes = true;
            cshdes = false;
            btnStart.Text = "连接设备";
            btnStart.ForeColor = Color.LimeGreen;
        }
        /// <summary>
        /// Read loop for the connection. Each completed read is treated as one whole reply: it is
        /// decoded, handled on the UI thread through a blocking Invoke, and only then is the next
        /// read started, so replies are handled one at a time in arrival order.
        /// </summary>
        private void ReceiveCallBack(IAsyncResult iar)
        {
            try
            {
                int len = netStream.EndRead(iar);
                string msg = Encoding.Default.GetString(buffer, 0, len);
                // A read of length 0 means the device has closed the connection. It is dropped
                // and all state reset, as when the reply watchdog fires.
                if (string.IsNullOrEmpty(msg))
                {
                    if (InvokeRequired)
                    Invoke(new MethodInvoker(() => Time_connect_Tick(this, EventArgs.Empty)));
                }
                else
                {
                    if (InvokeRequired)
                    Invoke(new MethodInvoker(() =>
                    {
                        // Any reply, error or not, clears the watchdog for the command just sent.
                        Time_connect.Enabled = false;
                        try
                        {
                            // The reply minus its two line-end characters is compared with ERR. On
                            // ERR the step is rewound (start-up: the step just sent; running:
                            // i_send_star_brekUp) and sending re-enabled, so the next tick
                            // retries. A reply shorter than two characters makes Substring throw,
                            // and the message is shown in a box.
                            if (msg.Substring(0, msg.Length - 2) == "ERR")
                            {
                                if (cshdes == false)
                                    i_send = i_send_csh_brekUp;
                                else
                                    i_send = i_send_star_brekUp;
                                if (senddes == false)
                                    senddes = true;
                                return;
                            }
                        }
                        catch (Exception es)
                        {
                            MessageBox.Show(es.Message);
                        }
                        try
                        {
                            string read_funString;
                            // The key is three characters except for XG replies, which take four
                            // because two digits follow XG. E.g. MG312 gives key MG3 and value 12
                            // via Substring(3, length-5), and XG33-5 gives key XG33 and value -5
                            // via Substring(4, length-6); both strip the trailing CRLF.
                            if (msg.Substring(0, 2) != "XG" || msg.Substring(0, 2) == "SS")
                                read_funString = msg.Substring(0, 3);
                            else
                                read_funString = msg.Substring(0, 4);
                            switch (read_funString)
                            {
                                // ML1 to ML4 are level readings for VCS-IN, UHF-MIC, MIC-1 and
                                // MIC-2 in that order. E.g. ML1-23 gives -23, so the bar gets 100
                                // + (-23) = 77; a reading of 0 or above would reach 100 or more
                                // and is capped to 99.
                                case "ML1":
                                    string mll = msg.Substring(3, msg.Length - 5);
                                    lBVcsM.Text = mll;
                                    dbintVcs = 100 + Convert.ToInt16(mll);
                                    if (dbintVcs >= 100)
                                        dbintVcs = 99;
                                    // The bar is updated from a short-lived worker thread. The
                                    // worker marshals back through SetLevelBar after a 10 ms
                                    // sleep and reads dbintVcs at that moment, not the value
                                    // captured here.
                                    var fThreadM_VcsIn = new Thread(SleepT);
                                    fThreadM_VcsIn.Name = "fThread_VcsIn";
                                    fThreadM_VcsIn.Start();
                                    break;
                                case "ML2":
                                    string mll_Line = msg.Substring(3, msg.Length - 5);
                                    lBLineM.Text = mll_Line;
                                    dbintLine = 100 + Convert.ToInt16(mll_Line);
                                    if (dbintLine >= 100)
                                        dbintLine = 99;
                                    var fThreadM_LineIn = new Thread(SleepTLine);
                                    fThreadM_LineIn.Name = "fThread_LineIn";
                                    fThreadM_LineIn.Start();
                                    break;
                                case "ML3":
                                    string mll2 = msg.Substring(3, msg.Length - 5);
                                    lBMicM.Text = mll2;
                                    dbintMic = 100 + Convert.ToInt16(mll2);
                                    if (dbintMic >= 100)
                                        dbintMic = 99;
                                    var fThreadM_MIC = new Thread(SleepTMic);
                                    fThreadM_MIC.Name = "fThread_MIC3";
                                    fThreadM_MIC.Start();
                                    break;
                                case "ML4":
                                    string mll3 = msg.Substring(3, msg.Length - 5);
                                    lBMic2M.Text = mll3;
                                    dbintMic2 = 100 + Convert.ToInt16(mll3);
                                    if (dbintMic2 >= 100)
                                        dbintMic2 = 99;
                                    var fThreadM_MIC2 = new Thread(SleepTMic2);
                                    fThreadM_MIC2.Name = "fThread_MIC4";
                                    fThreadM_MIC2.Start();
                                    break;
                                // MG1 to MG4 replies carry the MG-command gain of VCS-IN, UHF-MIC,
                                // MIC-1 and MIC-2. The zero flag is always refreshed; during
                                // start-up the value is kept for the step 6/9/12/15 decision,
                                // afterwards it is shown in the channel's gain label.
                                case "MG1":
                                    string mgl = msg.Substring(3, msg.Length - 5);
                                    if (Convert.ToInt16(mgl) != 0)
                                        VcsIn_zy_zero = false;
                                    else
                                        VcsIn_zy_zero = true;
                                    if (cshdes == false)
                                    {
                                        VcsIn_ck_zy_shu = Convert.ToInt16(mgl);
                                    }
                                    else
                                        lbVcsInGm.Text = mgl;
                                    break;
                                case "MG2":
                                    string mglLine = msg.Substring(3, msg.Length - 5);
                                    if (Convert.ToInt16(mglLine) != 0)
                                        LineIn_zy_zero = false;
                                    else
                                        LineIn_zy_zero = true;
                                    if (cshdes == false)
                                    {
                                        LineIn_ck_zy_shu = Convert.ToInt16(mglLine);
                                    }
                                    else
                                        lbLineInGm.Text = mglLine;
                                    break;
                                case "MG3":
                                    string mg2 = msg.Substring(3, msg.Length - 5);
                                    if (Convert.ToInt16(mg2) != 0)
                                        MIC1_zy_zero = false;
                                    else
                                        MIC1_zy_zero = true;
                                    if (cshdes == false)
                                    {
                                        MIC1_ck_zy_shu = Convert.ToInt16(mg2);
                                    }
                                    else
                                        lbMicInGm.Text = mg2;
                                    break;
                                case "MG4":
                                    string mg3 = msg.Substring(3, msg.Length - 5);
                                    if (Convert.ToInt16(mg3) != 0)
                                        MIC2_zy_zero = false;
                                    else
                                        MIC2_zy_zero = true;
                                    if (cshdes == false)
                                    {
                                        MIC2_ck_zy_shu = Convert.ToInt16(mg3);
                                    }
                                    else
                                        lbMic2InGm.Text = mg3;
                                    break;
                                // XG33, XG43, XG12 and XG21 replies carry the XG-command gain of
                                // MIC-1, MIC-2, VCS-IN and UHF-MIC and are handled like the MG
                                // replies. Any key without a case, including XG31 and XG41, only
                                // re-enables sending.
                                case "XG33":
                                    string gx = msg.Substring(4, msg.Length - 6);
                                    if (Convert.ToInt16(gx) != 0)
                                        MIC1_sj_zero = false;
                                    else
                                        MIC1_sj_zero = true;
                                    if (cshdes == false)
                                    {
                                        MIC1_ck_sj_shu = Convert.ToInt16(gx);
                                    }
                                    else
                                        lbMicInGm.Text = gx;
                                    break;
                                case "XG43":
                                    string gx2 = msg.Substring(4, msg.Length - 6);
                                    if (Convert.ToInt16(gx2) != 0)
                                        MIC2_sj_zero = false;
                                    else
                                        MIC2_sj_zero = true;
                                    if (cshdes == false)
                                    {
                                        MIC2_ck_sj_shu = Convert.ToInt16(gx2);
                                    }
                                    else
                                        lbMic2InGm.Text = gx2;
                                    break;
                                case "XG12":
                                    string gx_Vcs = msg.Substring(4, msg.Length - 6);
                                    if (Convert.ToInt16(gx_Vcs) != 0)
                                        VcsIn_sj_zero = false;
                                    else
                                        VcsIn_sj_zero = true;
                                    if (cshdes == false)
                                    {
                                        VcsIn_ck_sj_shu = Convert.ToInt16(gx_Vcs);
                                    }
                                    else
                                        lbVcsInGm.Text = gx_Vcs;
                                    break;
                                case "XG21":
                                    string gx_Line = msg.Substring(4, msg.Length - 6);
                                    if (Convert.ToInt16(gx_Line) != 0)
                                        LineIn_sj_zero = false;
                                    else
                                        LineIn_sj_zero = true;
                                    if (cshdes == false)
                                    {
                                        LineIn_ck_sj_shu = Convert.ToInt16(gx_Line);
                                    }
                                    else
                                        lbLineInGm.Text = gx_Line;
                                    break;
                                // Answer to the store command sent at step 100.
                                case "SSs":
                                    MessageBox.Show("保存成功！");
                                    break;
                            }
                            // Lets timer1_Tick_1 send the next step on its next tick. A value that
                            // fails to convert throws before this line, and the catch below shows
                            // it.
                            if (senddes == false)
                                senddes = true;
                        }
                        catch (Exception es)
                        {
                            MessageBox.Show(es.Message);
                        }
                    }));
                    // The next read starts only after non-empty data, so a zero-length read ends
                    // the loop.
                    netStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(ReceiveCallBack), netStream);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (ArgumentOutOfRangeException es)
            {
                MessageBox.Show(es.Message);
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
            }
        }

        private delegate void SetPos(int ipos);
        /// <summary>
        /// Sets the VCS-IN level bar, re-invoking itself on the UI thread when called from a
        /// worker. The bar keeps its default range, which the 99 cap in ReceiveCallBack respects on
        /// the high side.
        /// </summary>
        private void SetLevelBar(int ipos)
        {
            if (this.InvokeRequired)
            {
                SetPos setpos = new SetPos(SetLevelBar);
                this.Invoke(setpos, new object[] { ipos });
            }
            else
            {
                pBarVcsM.Value = ipos;
            }
        }
        /// <summary>
        /// Started once per ML1 reply. When several replies arrive close together, each thread
        /// pushes whatever dbintVcs holds when it wakes, and the blocking Invoke holds the thread
        /// until the bar is set.
        /// </summary>
        private void SleepT()
        {
            for (int i = 0; i < 1; i++)
            {
                Thread.Sleep(10);
                SetLevelBar(dbintVcs);
            }
        }
        private delegate void SetPosMic(int ipos);
        /// <summary>
        /// Same pattern as SetLevelBar, for the MIC-1 bar fed by ML3 replies.
        /// </summary>
        private void SetLevelBarMic(int ipos)
        {
            if (this.InvokeRequired)
            {
                SetPosMic setpos = new SetPosMic(SetLevelBarMic);
                this.Invoke(setpos, new object[] { ipos });
            }
            else
            {
                pBarMicM.Value = ipos;
            }
        }
        /// <summary>
        /// Worker for ML3 replies; pushes the current dbintMic once after 10 ms.
        /// </summary>
        private void SleepTMic()
        {
            for (int i = 0; i < 1; i++)
            {
                Thread.Sleep(10);
                SetLevelBarMic(dbintMic);
            }
        }
        private delegate void SetPosMic2(int ipos);
        /// <summary>
        /// Same pattern, for the MIC-2 bar fed by ML4 replies.
        /// </summary>
        private void SetLevelBarMic2(int ipos)
        {
            if (this.InvokeRequired)
            {
                SetPosMic2 setpos = new SetPosMic2(SetLevelBarMic2);
                this.Invoke(setpos, new object[] { ipos });
            }
            else
            {
                pBarMic2M.Value = ipos;
            }
        }
        /// <summary>
        /// Worker for ML4 replies; pushes the current dbintMic2 once after 10 ms.
        /// </summary>
        private void SleepTMic2()
        {
            for (int i = 0; i < 1; i++)
            {
                Thread.Sleep(10);
                SetLevelBarMic2(dbintMic2);
            }
        }

        private delegate void SetPosLine(int ipos);
        /// <summary>
        /// Same pattern, for the UHF-MIC bar fed by ML2 replies.
        /// </summary>
        private void SetLevelBarLine(int ipos)
        {
            if (this.InvokeRequired)
            {
                SetPosLine setpos = new SetPosLine(SetLevelBarLine);
                this.Invoke(setpos, new object[] { ipos });
            }
            else
            {
                pBarLineM.Value = ipos;
            }
        }
        /// <summary>
        /// Worker for ML2 replies; pushes the current dbintLine once after 10 ms.
        /// </summary>
        private void SleepTLine()
        {
            for (int i = 0; i < 1; i++)
            {
                Thread.Sleep(10);
                SetLevelBarLine(dbintLine);
            }
        }
        /// <summary>
        /// Sender, run every 30 ms on the UI thread. It does nothing unless connected and the
        /// previous command has been answered; otherwise it sends one command and arms
        /// Time_connect, which the reply disarms.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            if (pos == false)
                return;
            if (senddes == true)
            {
                senddes = false;
                // Default command: steps with no command of their own, running steps 4-9, 14-19
                // and 26-29 and start-up steps 6, 9, 12 and 15 unless they jump to a reset
                // sequence, send this level read.
                string str = "ML1r\r\n";
                // Running phase: cycle the four level reads and run any steps queued by the slider
                // and save handlers.
                if (cshdes == true)
                {
                    //初始设置后依次读取数值
                    if (i_send < 10)
                    { i_send_brekUp = i_send; }
                    // Example: after ML3r at step 2 a slider handler queues step 10. That tick
                    // keeps i_send_brekUp at 2, sends MG1_send_zy and sets i_send back to 2, and
                    // the increment resumes the cycle at ML4r.
                    switch (i_send)
                    {
                        case 0: str = "ML1r\r\n"; break;
                        case 1: str = "ML2r\r\n"; break;
                        case 2: str = "ML3r\r\n"; break;
                        case 3: str = "ML4r\r\n"; break;
                        // Steps 10-13 send one MG gain for VCS-IN, UHF-MIC, MIC-1 or MIC-2 when
                        // that channel's XG side already reads 0.
                        case 10: str = MG1_send_zy; i_send = i_send_brekUp; break;
                        case 11: str = MG2_send_zy; i_send = i_send_brekUp; break;
                        case 12: str = MG3_send_zy; i_send = i_send_brekUp; break;
                        case 13: str = MG4_send_zy; i_send = i_send_brekUp; break;
                        // Steps 20-25 send a negative gain on the XG side when the MG side already
                        // reads 0: two XG commands each for MIC-1 (20-21) and MIC-2 (22-23), one
                        // for VCS-IN (24) and UHF-MIC (25).
                        case 20: str = XG3_send_sj_o1; break;
                        case 21: str = XG3_send_sj_o3; i_send = i_send_brekUp; break;
                        case 22: str = XG4_send_sj_o1; break;
                        case 23: str = XG4_send_sj_o3; i_send = i_send_brekUp; break;
                        case 24: str = XG1_send_sj_o2; i_send = i_send_brekUp; break;
                        case 25: str = XG2_send_sj_o1; i_send = i_send_brekUp; break;

                        // Steps 30-39 follow a slider moved to 0: the MG command and then the XG
                        // command or commands are zeroed for MIC-1 (30-32), MIC-2 (33-35), VCS-IN
                        // (36-37) and UHF-MIC (38-39).
                        case 30: str = "MG30\r\n"; break;
                        case 31: str = "XG310\r\n"; break;
                        case 32: str = "XG330\r\n"; i_send = i_send_brekUp; break;
                        case 33: str = "MG40\r\n"; break;
                        case 34: str = "XG410\r\n"; break;
                        case 35: str = "XG430\r\n"; i_send = i_send_brekUp; break;
                        case 36: str = "MG10\r\n"; break;
                        case 37: str = "XG120\r\n"; i_send = i_send_brekUp; break;
                        case 38: str = "MG20\r\n"; break;
                        case 39: str = "XG210\r\n"; i_send = i_send_brekUp; break;
                        // Steps 40-59 change sides when the opposite side is nonzero: that side is
                        // zeroed first, then the new value goes out. MIC-1 positive runs 40-42
                        // (XG310, XG330, MG3 value) and negative 43-45 (MG30, XG31 and XG33
                        // values); MIC-2 uses 46-51, VCS-IN 52-55, UHF-MIC 56-59.
                        case 40: str = "XG310\r\n"; break;
                        case 41: str = "XG330\r\n"; break;
                        case 42: str = MG3_send_zy; i_send = i_send_brekUp; break;
                        case 43: str = "MG30\r\n"; break;
                        case 44: str = XG3_send_sj_o1; break;
                        case 45: str = XG3_send_sj_o3; i_send = i_send_brekUp; break;
                        case 46: str = "XG410\r\n"; break;
                        case 47: str = "XG430\r\n"; break;
                        case 48: str = MG4_send_zy; i_send = i_send_brekUp; break;
                        case 49: str = "MG40\r\n"; break;
                        case 50: str = XG4_send_sj_o1; break;
                        case 51: str = XG4_send_sj_o3; i_send = i_send_brekUp; break;

                        case 52: str = "XG120\r\n"; break;
                        case 53: str = MG1_send_zy; i_send = i_send_brekUp; break;
                        case 54: str = "MG10\r\n"; break;
                        case 55: str = XG1_send_sj_o2; i_send = i_send_brekUp; break;
                        case 56: str = "XG210\r\n"; break;
                        case 57: str = MG2_send_zy; i_send = i_send_brekUp; break;
                        case 58: str = "MG20\r\n"; break;
                        case 59: str = XG2_send_sj_o1; i_send = i_send_brekUp; break;
                        // Store command queued by btnSave_Click.
                        case 100: str = "SSs1\r\n"; i_send = i_send_brekUp; break;
                        case 4: break;
                        case 5: break;
                        case 6: break;
                        case 7: break;
                        case 8: break;
                        case 9: break;

                        case 14: break;
                        case 15: break;
                        case 16: break;
                        case 17: break;
                        case 18: break;
                        case 19: break;

                        case 26: break;
                        case 27: break;
                        case 28: break;
                        case 29: break;
                    }
                    // Saved before the increment so an ERR reply can rewind to it.
                    i_send_star_brekUp = i_send;
                    i_send++;
                    // Keeps the cycle within 0-3: after 3, or after any step in 4-19, it wraps to
                    // 0; steps from 20 up simply advance to the next step of their sequence.
                    if (i_send >= 4 && i_send < 20) i_send = 0;
                    byte[] buff = Encoding.Default.GetBytes(str);
                    try
                    {
                        // The write is synchronous; a failure is only reported, and the watchdog
                        // armed below drops the connection if no reply follows.
                        netStream.Write(buff, 0, buff.Length);
                    }
                    catch (Exception es)
                    {
                        rbDisplay.AppendText("错误：" + es.Message + "\n");
                        rbDisplay.ScrollToCaret();
                    }
                }
                else if (cshdes == false)
                {
                    //控制值初始值读取//正值调整到各输入设备，负值调整到各输出设备
                    if (i_send == 0)
                        str = "ML1r\r\n";
                    else if (i_send == 1)
                        str = "ML2r\r\n";
                    else if (i_send == 2)
                        str = "ML3r\r\n";
                    else if (i_send == 3)
                        str = "ML4r\r\n";
                    else if (i_send == 4)
                        str = "MG1r\r\n";
                    else if (i_send == 5)
                        str = "XG12r\r\n";
                    else if (i_send == 6)
                    {
                        // Step 6 sets the VCS-IN slider from whichever stored value is nonzero, or
                        // 0 if both are. If both are nonzero it jumps to 27, which sends MG10,
                        // then step 28 sends XG120, zeroes the slider and continues at step 7.
                        if (VcsIn_ck_zy_shu != 0 && VcsIn_ck_sj_shu == 0)
                        {
                            //MG10
                            tBarVcsInGx.Value = VcsIn_ck_zy_shu;
                            lbVcsInGm.Text = Convert.ToString(VcsIn_ck_zy_shu);
                        }
                        else if (VcsIn_ck_zy_shu == 0 && VcsIn_ck_sj_shu != 0)
                        {
                            //XG120
                            tBarVcsInGx.Value = VcsIn_ck_sj_shu;
                            lbVcsInGm.Text = Convert.ToString(VcsIn_ck_sj_shu);
                        }
                        else if (VcsIn_ck_zy_shu == 0 && VcsIn_ck_sj_shu == 0)
                        {
                            //XG120
                            tBarVcsInGx.Value = VcsIn_ck_zy_shu;
                            lbVcsInGm.Text = Convert.ToString(VcsIn_ck_zy_shu);
                        }
                        else if (VcsIn_ck_zy_shu != 0 && VcsIn_ck_sj_shu != 0)
                        {
                            //MG10->XG120
                            i_send = 27;
                        }
                    }
                    else if (i_send == 7)
                        str = "MG2r\r\n";
                    else if (i_send == 8)
                        str = "XG21r\r\n";
                    else if (i_send == 9)
                    {
                        // Step 9 does the same for UHF-MIC, with the zeroing pair at steps 29-30
                        // (MG20, XG210) before step 10.
                        if (LineIn_ck_zy_shu != 0 && LineIn_ck_sj_shu == 0)
                        {
                            //MG20
                            tBarUHFMicGx.Value = LineIn_ck_zy_shu;
                            lbLineInGm.Text = Convert.ToString(LineIn_ck_zy_shu);
                        }
                        else if (LineIn_ck_zy_shu == 0 && LineIn_ck_sj_shu != 0)
                        {
                            //XG210
                            tBarUHFMicGx.Value = LineIn_ck_sj_shu;
                            lbLineInGm.Text = Convert.ToString(LineIn_ck_sj_shu);
                        }
                        else if (LineIn_ck_zy_shu == 0 && LineIn_ck_sj_shu == 0)
                        {
                            //xG210
                            tBarUHFMicGx.Value = LineIn_ck_zy_shu;
                            lbLineInGm.Text = Convert.ToString(LineIn_ck_zy_shu);
                        }
                        else if (LineIn_ck_zy_shu != 0 && LineIn_ck_sj_shu != 0)
                        {
                            //MG20->XG210
                            i_send = 29;
                        }
                    }
                    else if (i_send == 10)
                        str = "MG3r\r\n";
                    else if (i_send == 11)
                        str = "XG33r\r\n";
                    else if (i_send == 12)
                    {
                        // Step 12 does the same for MIC-1; if both are nonzero it runs steps 20-22
                        // (MG30, XG310, XG330) and then continues at step 13.
                        if (MIC1_ck_zy_shu != 0 && MIC1_ck_sj_shu == 0)
                        {
                            //MG30
                            tBarMicinGx.Value = MIC1_ck_zy_shu;
                            lbMicInGm.Text = Convert.ToString(MIC1_ck_zy_shu);
                        }
                        else if (MIC1_ck_zy_shu == 0 && MIC1_ck_sj_shu != 0)
                        {
                            //XG310
                            tBarMicinGx.Value = MIC1_ck_sj_shu;
                            lbMicInGm.Text = Convert.ToString(MIC1_ck_sj_shu);
                        }
                        else if (MIC1_ck_zy_shu == 0 && MIC1_ck_sj_shu == 0)
                        {
                            //XG310
                            tBarMicinGx.Value = MIC1_ck_zy_shu;
                            lbMicInGm.Text = Convert.ToString(MIC1_ck_zy_shu);
                        }
                        else if (MIC1_ck_zy_shu != 0 && MIC1_ck_sj_shu != 0)
                        {
                            //MG30->XG310
                            i_send = 20;
                        }
                    }
                    else if (i_send == 13)
                        str = "MG4r\r\n";
                    else if (i_send == 14)
                        str = "XG43r\r\n";
                    else if (i_send == 15)
                    {
                        // Step 15 ends the start-up: cshdes is set and i_send reset, and the
                        // shared increment below makes the running phase begin at step 1. If both
                        // MIC-2 values are nonzero it first runs steps 24-26 (MG40, XG410, XG430),
                        // and step 26 ends the start-up the same way.
                        if (MIC2_ck_zy_shu != 0 && MIC2_ck_sj_shu == 0)
                        {
                            //MG40
                            cshdes = true;
                            i_send = 0;
                            tBarMic2inGx.Value = MIC2_ck_zy_shu;
                            lbMic2InGm.Text = Convert.ToString(MIC2_ck_zy_shu);
                        }
                        else if (MIC2_ck_zy_shu == 0 && MIC2_ck_sj_shu != 0)
                        {
                            //XG410
                            cshdes = true;
                            i_send = 0;
                            tBarMic2inGx.Value = MIC2_ck_sj_shu;
                            lbMic2InGm.Text = Convert.ToString(MIC2_ck_sj_shu);
                        }
                        else if (MIC2_ck_zy_shu == 0 && MIC2_ck_sj_shu == 0)
                        {
                            //XG410
                            cshdes = true;
                            i_send = 0;
                            tBarMic2inGx.Value = MIC2_ck_zy_shu;
                            lbMic2InGm.Text = Convert.ToString(MIC2_ck_zy_shu);
                        }
                        else if (MIC2_ck_zy_shu != 0 && MIC2_ck_sj_shu != 0)
                        {
                            //MG40->XG410
                            i_send = 24;
                        }
                    }
                    //字符串替换//清除参数



                    //发送读取值
                    if (i_send == 20)
                        str = "MG30\r\n";
                    else if (i_send == 21)
                        str = "XG310\r\n";
                    else if (i_send == 22)
                    { str = "XG330\r\n"; tBarMicinGx.Value = 0; lbMicInGm.Text = Convert.ToString(0); i_send = 12; }

                    // These checks follow the step chain, so a decision step that jumps to 20, 24,
                    // 27 or 29 sends that step's command in the same tick.
                    if (i_send == 24)
                        str = "MG40\r\n";
                    else if (i_send == 25)
                        str = "XG410\r\n";
                    else if (i_send == 26)
                    { str = "XG430\r\n"; tBarMic2inGx.Value = 0; lbMic2InGm.Text = Convert.ToString(0); cshdes = true; i_send = 0; }

                    if (i_send == 27)
                        str = "MG10\r\n";
                    else if (i_send == 28)
                    { str = "XG120\r\n"; tBarVcsInGx.Value = 0; lbVcsInGm.Text = Convert.ToString(0); i_send = 6; }

                    if (i_send == 29)
                        str = "MG20\r\n";
                    else if (i_send == 30)
                    { str = "XG210\r\n"; tBarUHFMicGx.Value = 0; lbLineInGm.Text = Convert.ToString(0); i_send = 9; }

                    // Recorded before the increment so an ERR reply repeats this step.
                    i_send_csh_brekUp = i_send;
                    i_send++;
                    byte[] buff = Encoding.Default.GetBytes(str);
                    try
                    {
                        netStream.Write(buff, 0, buff.Length);
                    }
                    catch (Exception es)
                    {
                        rbDisplay.AppendText("错误：" + es.Message + "\n");
                        rbDisplay.ScrollToCaret();
                    }
                }
                // Armed after every send; if ReceiveCallBack does not disarm it within 1500 ms,
                // Time_connect_Tick drops the connection.
                Time_connect.Enabled = true;
            }
        }
        /// <summary>
        /// Queues the gain change for the VCS-IN slider. It acts only after start-up and while
        /// i_send is below 20, so a running multi-step sequence is not cut short and a move made
        /// during one is not sent; within that window a newer move replaces a step still queued.
        /// </summary>
        private void tBarVcsinGx_Scroll(object sender, EventArgs e)
        {
            if (btnStart.Text != "开始监听" && tcpClient != null && pos == true && cshdes == true)
            {
                if (tBarVcsInGx.Value > 0 && i_send < 20)
                {
                    // Positive values go in the MG command, e.g. +6 gives MG16. If the XG side
                    // already reads 0 only MG is sent (step 10); otherwise XG120 goes first (steps
                    // 52-53).
                    MG1_send_zy = "MG1" + tBarVcsInGx.Value + "\r\n";
                    if (VcsIn_sj_zero)
                        i_send = 10;
                    else
                        i_send = 52;
                }
                else if (tBarVcsInGx.Value == 0 && i_send < 20)
                {
                    i_send = 36;
                }
                else if (tBarVcsInGx.Value < 0 && i_send < 20)
                {
                    // Negative values go in the XG12 command, sent alone at step 24 if MG reads 0,
                    // else after MG10 (steps 54-55).
                    XG1_send_sj_o2 = "XG12" + tBarVcsInGx.Value + "\r\n";
                    if (VcsIn_zy_zero)
                        i_send = 24;
                    else
                        i_send = 54;
                }

            }
        }
        /// <summary>
        /// Same scheme for MIC-1, whose negative gain is written with both XG31 and XG33; it uses
        /// steps 12, 40-42, 30-32, 20-21 and 43-45.
        /// </summary>
        private void tBarMicinGx_Scroll(object sender, EventArgs e)
        {
            if (btnStart.Text != "开始监听" && tcpClient != null && pos == true && cshdes == true)
            {
                if (tBarMicinGx.Value > 0 && i_send < 20)
                {
                    MG3_send_zy = "MG3" + tBarMicinGx.Value + "\r\n";
                    if (MIC1_sj_zero)
                        i_send = 12;
                    else
                        i_send = 40;
                }
                else if (tBarMicinGx.Value == 0 && i_send < 20)
                {
                    i_send = 30;
                }
                else if (tBarMicinGx.Value < 0 && i_send < 20)
                {
                    XG3_send_sj_o1 = "XG31" + tBarMicinGx.Value + "\r\n";
                    XG3_send_sj_o3 = "XG33" + tBarMicinGx.Value + "\r\n";
                    if (MIC1_zy_zero == true)
                        i_send = 20;
                    else
                        i_send = 43;
                }
            }
        }
        /// <summary>
        /// Same scheme for MIC-2 with XG41 and XG43; it uses steps 13, 46-48, 33-35, 22-23 and
        /// 49-51.
        /// </summary>
        private void tBarMic2inGx_Scroll(object sender, EventArgs e)
        {
            if (btnStart.Text != "开始监听" && tcpClient != null && pos == true && cshdes == true)
            {
                if (tBarMic2inGx.Value > 0 && i_send < 20)
                {
                    MG4_send_zy = "MG4" + tBarMic2inGx.Value + "\r\n";
                    if (MIC2_sj_zero)
                        i_send = 13;
                    else
                        i_send = 46;
                }
                else if (tBarMic2inGx.Value == 0 && i_send < 20)
                {
                    i_send = 33;
                }
                else if (tBarMic2inGx.Value < 0 && i_send < 20)
                {
                    XG4_send_sj_o1 = "XG41" + tBarMic2inGx.Value + "\r\n";
                    XG4_send_sj_o3 = "XG43" + tBarMic2inGx.Value + "\r\n";
                    if (MIC2_zy_zero)
                        i_send = 22;
                    else
                        i_send = 49;
                }
            }
        }
        /// <summary>
        /// Same scheme for the UHF-MIC slider, which uses the MG2 and XG21 commands; it uses steps
        /// 11, 56-57, 38-39, 25 and 58-59.
        /// </summary>
        private void tBarLineinGx_Scroll(object sender, EventArgs e)
        {
            if (btnStart.Text != "开始监听" && tcpClient != null && pos == true && cshdes == true)
            {
                if (tBarUHFMicGx.Value > 0 && i_send < 20)
                {
                    MG2_send_zy = "MG2" + tBarUHFMicGx.Value + "\r\n";
                    if (LineIn_sj_zero)
                        i_send = 11;
                    else
                        i_send = 56;
                }
                else if (tBarUHFMicGx.Value == 0 && i_send < 20)
                {
                    i_send = 38;
                }
                else if (tBarUHFMicGx.Value < 0 && i_send < 20)
                {
                    XG2_send_sj_o1 = "XG21" + tBarUHFMicGx.Value + "\r\n";
                    if (LineIn_zy_zero)
                        i_send = 25;
                    else
                        i_send = 58;
                }
            }
        }
        /// <summary>
        /// Only queues the store command, and only while no gain command is pending (i_send &lt; 4).
        /// It is sent on the next timer1 tick that is free to send, and the level cycle then resumes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (btnStart.Text != "开始监听" && tcpClient != null && pos == true && cshdes == true && i_send < 4)
            {
                i_send = 100;
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void pBarMicM_Click(object sender, EventArgs e)
        {

        }

        private void pBarLineM_Click(object sender, EventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the four slider positions, as last set by the user or by the start-up read, to a
        /// text file the user picks; nothing is read from the device here.
        /// </summary>
        private void btnSave_file_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfileDialog = new SaveFileDialog();
            sfileDialog.Filter = "调整记录|*.txt";
            sfileDialog.Title = "Save an Image File";
            sfileDialog.RestoreDirectory = true;
            if (sfileDialog.ShowDialog() == DialogResult.OK)
            {
                // An existing file is overwritten, and the text is written in the StreamWriter
                // default UTF-8 encoding.
                System.IO.StreamWriter swritefile = new System.IO.StreamWriter(sfileDialog.FileName);
                swritefile.Write("VCSin调整： " + tBarVcsInGx.Value + "db\r\n");
                swritefile.Write("Linein调整：" + tBarUHFMicGx.Value + "db\r\n");
                swritefile.Write("MIC1in调整：" + tBarMicinGx.Value + "db\r\n");
                swritefile.Write("MIC2in调整：" + tBarMic2inGx.Value + "db\r\n");
                swritefile.Close();
            }

        }

        private void lbMicInGm_Click(object sender, EventArgs e)
        {

        }
    }
}
