// One TCP link to the panel. Each message is one line of JSON: a request {"Id","Cmd","Args"} is
// answered by {"Id","Result"} or {"Id","Error"}; the panel sends {"Event","Args"} on its own. The
// panel's first line names its host key fingerprint ({"Event":"Hello","Args":{"FingerPrint"}}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Ixdalin.MAP.Communication.Protocol
{
    internal class PanelLink : IDisposable
    {
        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new StringEnumConverter() } });

        private readonly TcpClient m_Client;
        private readonly StreamReader m_Reader;
        private readonly StreamWriter m_Writer;
        private readonly Dictionary<int, JObject> m_Answers = new Dictionary<int, JObject>();
        private readonly System.Collections.Concurrent.BlockingCollection<JObject> m_Events = new System.Collections.Concurrent.BlockingCollection<JObject>();
        private int m_NextId;
        private bool m_Closing;

        /// <summary>Raised on the reading thread for each message the panel sends unasked.</summary>
        public event Action<string, JToken> EventReceived;
        /// <summary>Raised when the panel ends the link without Dispose being called.</summary>
        public event EventHandler Lost;

        public string FingerPrint { get; private set; }

        public PanelLink(string hostname, int port, int timeoutMilliseconds)
        {
            m_Client = new TcpClient();
            if (!m_Client.ConnectAsync(hostname, port).Wait(timeoutMilliseconds > 0 ? timeoutMilliseconds : Timeout.Infinite))
            {
                m_Client.Close();
                throw new TimeoutException(string.Format("No answer from {0}:{1}", hostname, port));
            }
            var stream = m_Client.GetStream();
            m_Reader = new StreamReader(stream, new UTF8Encoding(false));
            m_Writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            var hello = JObject.Parse(m_Reader.ReadLine() ?? "{}");
            FingerPrint = (string)hello["Args"]?["FingerPrint"];
            new Thread(Read) { IsBackground = true, Name = "PanelLink " + port }.Start();
            new Thread(Dispatch) { IsBackground = true, Name = "PanelLink events " + port }.Start();
        }

        /// <summary>
        /// Hands the panel's messages to EventReceived in the order they came, on a thread of their
        /// own, so a handler may send requests and wait for their answers.
        /// </summary>
        private void Dispatch()
        {
            foreach (var message in m_Events.GetConsumingEnumerable())
            {
                if (message["Event"] == null)
                {
                    // The end of the link comes after every message that arrived before it.
                    if (!m_Closing && Lost != null)
                        Lost(this, EventArgs.Empty);
                }
                else if (EventReceived != null)
                {
                    EventReceived((string)message["Event"], message["Args"]);
                }
            }
        }

        private void Read()
        {
            try
            {
                string line;
                while ((line = m_Reader.ReadLine()) != null)
                {
                    var message = JObject.Parse(line);
                    if (message["Id"] != null)
                    {
                        lock (m_Answers)
                        {
                            m_Answers[(int)message["Id"]] = message;
                            Monitor.PulseAll(m_Answers);
                        }
                    }
                    else
                    {
                        m_Events.Add(message);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (m_Answers)
            {
                Monitor.PulseAll(m_Answers);
            }
            m_Events.Add(new JObject());
            m_Events.CompleteAdding();
        }

        private int Send(string command, object[] args)
        {
            int id = Interlocked.Increment(ref m_NextId);
            var message = new JObject { ["Id"] = id, ["Cmd"] = command, ["Args"] = JArray.FromObject(args, Serializer) };
            lock (m_Writer)
            {
                m_Writer.WriteLine(message.ToString(Formatting.None));
            }
            return id;
        }

        /// <summary>Sends a command and waits for its answer; an error answer or no answer in time throws.</summary>
        public JToken Request(string command, int timeoutMilliseconds, params object[] args)
        {
            int id = Send(command, args);
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMilliseconds > 0 ? timeoutMilliseconds : 30000);
            lock (m_Answers)
            {
                JObject answer;
                while (!m_Answers.TryGetValue(id, out answer))
                {
                    var left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero || !m_Client.Connected)
                        throw new TimeoutException(string.Format("The panel did not answer {0}", command));
                    Monitor.Wait(m_Answers, left);
                }
                m_Answers.Remove(id);
                if (answer["Error"] != null)
                    throw new IOException((string)answer["Error"]);
                return answer["Result"];
            }
        }

        public T Request<T>(string command, int timeoutMilliseconds, params object[] args)
        {
            var result = Request(command, timeoutMilliseconds, args);
            return result == null || result.Type == JTokenType.Null ? default(T) : result.ToObject<T>(Serializer);
        }

        /// <summary>Sends a command whose answer, if any, comes back as an event.</summary>
        public void Post(string command, params object[] args)
        {
            Send(command, args);
        }

        public void Dispose()
        {
            m_Closing = true;
            m_Client.Close();
        }
    }
}
