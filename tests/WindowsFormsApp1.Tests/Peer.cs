using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WindowsFormsApp1.Tests
{
    /// <summary>
    /// A scripted device on 127.0.0.1:8899 for the tests: it records each command the form sends
    /// and writes back what Reply gives for it, in one piece (null writes nothing; a throw hangs up).
    /// </summary>
    sealed class Peer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 8899);
        private readonly List<string> received = new List<string>();
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public Func<string, string> Reply;

        public Peer()
        {
            Reply = Answer;
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string[] Received
        {
            get { lock (received) return received.ToArray(); }
        }

        /// <summary>
        /// A read such as "MG3r" gets its prefix and the value in Values ("MG38"), by default -40
        /// for a level and 0 for a gain. Anything else is echoed, as the device confirms a set.
        /// </summary>
        public string Answer(string command)
        {
            if (!command.EndsWith("r"))
                return command;
            string key = command.Substring(0, command.Length - 1), value;
            return key + (Values.TryGetValue(key, out value) ? value : key.StartsWith("ML") ? "-40" : "0");
        }

        private void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (received) received.Add(line);
                            string answer = Reply(line);
                            if (answer == null)
                                continue;
                            byte[] bytes = Encoding.ASCII.GetBytes(answer + "\r\n");
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
            }
            catch (Exception)
            {
                // the listener was stopped, or Reply threw to hang up
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
