// Stand-in for the audio echo-cancelling device that Form1 drives; not the device itself. It
// speaks the device's command protocol on 127.0.0.1:8899 to one client at a time: levels are a
// random walk, gains are held in memory, and SSs1 stores them in gains.txt beside this program,
// from which the next start reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DeviceStandIn
{
    static class Program
    {
        static readonly string Store = Path.Combine(AppContext.BaseDirectory, "gains.txt");
        static readonly Dictionary<string, int> Gains = new Dictionary<string, int>();
        static readonly int[] Levels = { -40, -40, -40, -40 };
        static readonly Random Random = new Random();

        static void Main()
        {
            foreach (string key in new[] { "MG1", "MG2", "MG3", "MG4", "XG12", "XG21", "XG31", "XG33", "XG41", "XG43" })
                Gains[key] = 0;
            if (File.Exists(Store))
                foreach (string line in File.ReadAllLines(Store))
                    Gains[line.Split(' ')[0]] = int.Parse(line.Split(' ')[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 8899);
            listener.Start();
            Console.WriteLine("device stand-in listening on 127.0.0.1:8899");
            while (true)
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("connected");
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    try
                    {
                        string command;
                        while ((command = reader.ReadLine()) != null)
                        {
                            string answer = Answer(command);
                            if (!command.StartsWith("ML"))
                                Console.WriteLine(command + " -> " + answer);
                            byte[] reply = Encoding.ASCII.GetBytes(answer + "\r\n");
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                    catch (IOException)
                    {
                    }
                    Console.WriteLine("disconnected");
                }
        }

        /// <summary>
        /// ML{n}r reads input n's level (-99 to -1 dB); MG{n}r and XG12r, XG21r, XG33r, XG43r read
        /// a gain; MG{n} or an XG prefix followed by a value sets that gain (0 to 20 for MG, -30 to
        /// 0 for XG) and is echoed; SSs1 stores the gains. Anything else is ERR.
        /// </summary>
        static string Answer(string command)
        {
            if (command.Length == 4 && command.StartsWith("ML") && "1234".IndexOf(command[2]) >= 0 && command[3] == 'r')
            {
                int i = command[2] - '1';
                Levels[i] = Math.Max(-99, Math.Min(-1, Levels[i] + Random.Next(-3, 4)));
                return command.Substring(0, 3) + Levels[i];
            }
            if (command == "SSs1")
            {
                File.WriteAllLines(Store, Gains.Select(gain => gain.Key + " " + gain.Value));
                return command;
            }
            bool mg = command.StartsWith("MG");
            string key = command.Substring(0, Math.Min(mg ? 3 : 4, command.Length));
            if (!Gains.ContainsKey(key))
                return "ERR";
            string rest = command.Substring(key.Length);
            if (rest == "r" && (mg || "XG12 XG21 XG33 XG43".Contains(key)))
                return key + Gains[key];
            int value;
            if (!int.TryParse(rest, out value) || value < (mg ? 0 : -30) || value > (mg ? 20 : 0))
                return "ERR";
            Gains[key] = value;
            return command;
        }
    }
}
