// Stand-in for the real PMU device that PMUvis configures: a TCP server on 127.0.0.1 that keeps the PMU's
// parameter table and clock and answers the IDorbetec calls PMUvis makes, each answer computed from that state.
// Wire format (one line each way, UTF-8, "\n"): request METHOD{\tTYPE:VALUE}*, answer TYPE:VALUE with TYPE
// i (Int32), u (UInt32), f (Single, invariant "R"), s (String), n (null), e (error text); string values escape
// backslash, newline, tab and carriage return as \\ \n \t \r.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PmuDevice
{
    public class PmuServer
    {
        private const int Addresses = 32;
        private static readonly TimeSpan BusTime = TimeSpan.FromSeconds(3);  // a send takes this long per bus
        private static readonly TimeSpan ForwardTime = TimeSpan.FromSeconds(5); // P472 returns to 0 after this
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly Dictionary<long, object> table = new Dictionary<long, object>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object sync = new object();
        private readonly string firmware;
        private TcpListener listener;
        private TimeSpan clockOffset;
        private DateTime? sendStart;
        private DateTime forwardStart;

        public PmuServer(int port, string firmware)
        {
            Port = port;
            this.firmware = firmware;
            Init(0, 0, 1);  // device number (PMUvis reads it as a connection check)
            Init(405, 2, 3);  // main switch: 3 on, 0 off
            Init(410, 0, 192, 168, 0, 50);  // IP address
            Init(411, 0, 255, 255, 255, 0);  // subnet mask
            Init(414, 0, 192, 168, 0, 1);  // standard gateway
            Init(416, 0, 192, 168, 0, 1);  // DNS server
            Init(420, 0, 115200);  // baud rate bus B
            Init(420, 3, 57600);  // baud rate bus A
            for (int a = 0; a < Addresses; a++)
            {
                // inverter presence per address: 0 none, 1 present, 2 fault
                Init(430, a, a >= 1 && a <= 6 ? 1 : a == 7 ? 2 : 0);  // bus A
                Init(432, a, a >= 1 && a <= 3 ? 1 : a == 4 ? 2 : 0);  // bus B
            }
            Init(440, 0, 1);  // power limitation
            Init(441, 0, 0);  // cos phi
            Init(442, 0, 1);  // portal data
            Init(443, 0, 1);  // time synchronisation
            Init(444, 0, 0);  // operating mode: 0 normal, 1 remote
            Init(445, 0, 0);  // AC power collection
            Init(446, 0, 100, 60, 30, 0);  // power level (%) of the four ripple control relay inputs
            Init(447, 0, 100);  // current power limitation (%)
            Init(472, 0, 0);  // forward configuration to the portal (1 = in progress)
            Init(473, 0, 1);  // portal activation
            Init(803, 0, 0);  // firmware update failed
            Init(1164, 0, 0);  // reactive power operating mode 0..4
            Init(1166, 0, 0);  // static phase shift (1/100 degree)
            Init(1168, 0, 0, 0, 0, 0, 0, 0, -500, -1000, -1500, -1819, -1819);  // phase shift over P/Pn 0..100 %
            Init(1169, 0, 1819, 1819, 1000, 500, 0, 0, 0, -500, -1000, -1819, -1819);  // phase shift over U/Un 90..110 %
            Init(1212, 0, 900);  // portal data interval (s)
            table[Key(1230, 0)] = 12.5f;  // actual interface current (mA), a float parameter
            Init(1232, 0, 20000);  // upper current (uA)
            Init(1233, 0, 4000);  // lower current (uA)
            Init(1235, 0, 0);  // last phase shift
            Init(1238, 0, 0);  // fixed cos phi value
            Init(1239, 0, 100);  // gradient
            Init(2000, 0, 0);  // logon password
        }

        // the listening port (the real one after Start when 0 was given)
        public int Port { get; private set; }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            TcpListener l = listener;
            new Thread(() => AcceptLoop(l)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener?.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
                clients.Clear();
            }
        }

        public object GetValue(int pnu, int index)
        {
            lock (sync)
            {
                object value;
                if (!table.TryGetValue(Key(pnu, index), out value))
                {
                    throw new ArgumentException("unknown parameter " + pnu + "[" + index + "]");
                }
                if (pnu == 472 && index == 0 && !0.Equals(value) && DateTime.Now - forwardStart >= ForwardTime)
                {
                    table[Key(pnu, index)] = value = 0;  // forwarding finished
                }
                return value;
            }
        }

        public void SetValue(int pnu, int index, object value)
        {
            lock (sync)
            {
                object old;
                table.TryGetValue(Key(pnu, index), out old);
                table[Key(pnu, index)] = old is float || (old == null && value is float)
                    ? (object)Convert.ToSingle(value, Inv) : Convert.ToInt32(value, Inv);
                if (pnu == 472 && index == 0)
                {
                    forwardStart = DateTime.Now;
                }
            }
        }

        private void Init(int pnu, int firstIndex, params int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                table[Key(pnu, firstIndex + i)] = values[i];
            }
        }

        private static long Key(int pnu, int index) => ((long)pnu << 32) | (uint)index;

        private void AcceptLoop(TcpListener l)
        {
            try
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient c)
        {
            try
            {
                using (c)
                {
                    NetworkStream stream = c.GetStream();
                    StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                    StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        writer.WriteLine(Answer(line));
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                lock (clients) clients.Remove(c);
            }
        }

        private string Answer(string line)
        {
            try
            {
                string[] parts = line.Split('\t');
                object[] args = new object[parts.Length - 1];
                for (int i = 1; i < parts.Length; i++)
                {
                    args[i - 1] = Decode(parts[i]);
                }
                object result;
                lock (sync)
                {
                    result = Call(parts[0], args);
                }
                switch (result)
                {
                    case null: return "n:";
                    case int i: return "i:" + i.ToString(Inv);
                    case float f: return "f:" + f.ToString("R", Inv);
                    default: return "s:" + Escape((string)result);
                }
            }
            catch (Exception e)
            {
                return "e:" + Escape(e.Message);
            }
        }

        private object Call(string method, object[] a)
        {
            switch (method)
            {
                case "DORBETEC.GetParameter":
                    return GetValue(Arg<int>(a, 0), Arg<int>(a, 1));
                case "DORBETEC.SetParameter":
                    GetValue(Arg<int>(a, 0), Arg<int>(a, 1));  // unknown parameters are refused
                    SetValue(Arg<int>(a, 0), Arg<int>(a, 1), Arg<object>(a, 2));
                    return null;
                case "DORBETEC.GetTime":
                    return (DateTime.Now + clockOffset).ToString("dd.MM.yyyy HH:mm:ss", Inv);
                case "DORBETEC.SetTime":
                    clockOffset = DateTime.ParseExact(Arg<string>(a, 0), "d.M.yyyy H:m:s", Inv) - DateTime.Now;
                    return null;
                case "DORBETEC.GetFirmwareVersion":
                    return firmware;
                case "DORBETEC.GetFirmwareBuild":
                    return "build 1042";
                case "DORBETEC.GLOBPPC_WSVersion":
                    return "SR-FW-2-1";
                case "DORBETEC.GLOBPPC_GetString":
                    switch (Arg<int>(a, 0))
                    {
                        case 0: return "PMU";
                        case 1: return "PMU-000815";
                        default: throw new ArgumentException("unknown string id " + a[0]);
                    }
                case "DORBETEC.I2C5200_EEPROM_GetMacAddress":
                    return "00:11:22:33:44:55";
                case "DORBETEC.PARAM_AutoFlushing_Disable":
                case "DORBETEC.PARAM_AutoFlushing_Enable":
                    return 0;
                case "DORBETEC.GLOBPPC_WS_WriteFlash":
                    return "OK";
                case "DORBETEC.TitanTop.intern.Directcall":
                    return Directcall(Arg<string>(a, 0).Trim());
                default:
                    throw new ArgumentException("unknown method " + method);
            }
        }

        private string Directcall(string command)
        {
            switch (command)
            {
                case "DORBETEC.PMU_SendReactivePowerSelectSwitch":
                case "DORBETEC.PMU_SendConstantPhaseAngle":
                case "DORBETEC.PMU_SendPhaseAngleOverPowerTable":
                case "DORBETEC.PMU_SendPhaseAngleOverVoltageTable":
                    if (Convert.ToInt32(GetValue(405, 2)) != 3)
                    {
                        return "ERROR main switch is off";
                    }
                    sendStart = DateTime.Now;
                    return "true";
                case "DORBETEC.PMU_SendingResult":
                    return SendingResult();
                case "DORBETEC.PORTAL_Testfunktion":
                    return Convert.ToInt32(GetValue(473, 0)) == 1 ? "<test>OK</test>" : "<test>NOK</test>";
                default:
                    throw new ArgumentException("unknown command " + command);
            }
        }

        // {{address,busA,busB},...}: 255 pending, then 0 none, 1 ok, 2 fault (from P430/P432); all 0 before any send.
        private string SendingResult()
        {
            TimeSpan elapsed = sendStart.HasValue ? DateTime.Now - sendStart.Value : TimeSpan.Zero;
            StringBuilder sb = new StringBuilder("{");
            for (int a = 0; a < Addresses; a++)
            {
                sb.Append(a == 0 ? "{" : ",{").Append(a)
                  .Append(',').Append(BusResult(430, a, elapsed >= BusTime))
                  .Append(',').Append(BusResult(432, a, elapsed >= BusTime + BusTime)).Append('}');
            }
            return sb.Append('}').ToString();
        }

        private int BusResult(int presencePnu, int address, bool done)
        {
            if (!sendStart.HasValue || !done)
            {
                return sendStart.HasValue ? 255 : 0;
            }
            int presence = Convert.ToInt32(GetValue(presencePnu, address));
            return presence == 1 || presence == 2 ? presence : 0;
        }

        private static T Arg<T>(object[] a, int i)
        {
            if (i >= a.Length)
            {
                throw new ArgumentException("missing argument " + (i + 1));
            }
            return typeof(T) == typeof(int) ? (T)(object)Convert.ToInt32(a[i], Inv) : (T)a[i];
        }

        private static object Decode(string arg)
        {
            string v = arg.Length >= 2 && arg[1] == ':' ? arg.Substring(2) : throw new FormatException("bad argument " + arg);
            switch (arg[0])
            {
                case 'i': return int.Parse(v, Inv);
                case 'u': return uint.Parse(v, Inv);
                case 'f': return float.Parse(v, NumberStyles.Float, Inv);
                case 's': return Unescape(v);
                default: throw new FormatException("bad argument type " + arg[0]);
            }
        }

        private static string Escape(string s) =>
            s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
