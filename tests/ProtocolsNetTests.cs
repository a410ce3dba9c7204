/*
 * Tests the connection factories, Unknown32Data's conversions and interface calls through the
 * Server proxy. Each call goes over TCP as one tab-separated line to a local listener. StartDevice
 * serves a single client on a free loopback port and keeps set values in a Hashtable for that
 * connection only. Config builds the IP and PORT table that a Verbindung takes.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtocolsNet;
using Xunit;

// ProtocolsNet: factories, Unknown32Data, and IDorbetec calls through the Server proxy over TCP.
public class ProtocolsNetTests
{
    // A tiny device on 127.0.0.1 speaking the wire format (stubs/prothreads/Verbindungen.cs) to one client:
    // SetParameter stores, GetParameter reads back or answers an error, Directcall echoes, DATLOG_ calls answer their
    // method name, anything else "i:3".
    static int StartDevice()
    {
        // Port 0 lets the system pick a free port, which is read back after Start.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(client.GetStream());
                // Replies end in a bare "\n", and AutoFlush sends each one as soon as it is
                // written.
                StreamWriter writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
                Hashtable table = new Hashtable();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = line.Split('\t');
                    // The key drops the first two characters of the second and third fields. For
                    // example, fields "x:2000" and "x:0" give the key "2000[0]". Lines with fewer
                    // than three fields use an empty key.
                    string key = f.Length > 2 ? f[1].Substring(2) + "[" + f[2].Substring(2) + "]" : "";
                    // The fourth field is stored whole, tag included, so GetParameter returns it
                    // unchanged and the proxy converts it back to its type.
                    if (f[0] == "DORBETEC.SetParameter") { table[key] = f[3]; writer.WriteLine("n:"); }
                    else if (f[0] == "DORBETEC.GetParameter") writer.WriteLine(table[key] ?? "e:unknown parameter " + key);
                    else if (f[0] == "DORBETEC.TitanTop.intern.Directcall") writer.WriteLine(f[1]);
                    else if (f[0].StartsWith("DORBETEC.DATLOG_")) writer.WriteLine("s:" + f[0]);
                    else writer.WriteLine("i:3");
                }
            }
            // The listener stops once the client disconnects and ReadLine returns null.
            listener.Stop();
        }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static Hashtable Config(int port)
    {
        Hashtable config = new Hashtable();
        config["IP"] = "127.0.0.1";
        config["PORT"] = port;
        return config;
    }

    [Fact]
    public void ServerProxyCallsDeviceOverEthernet()
    {
        Verbindungsfabrik fabrik = Verbindungsfabrik.CreateVerbindungsFabrik("ETHERNET");
        using (Verbindung verbindung = new Verbindung(fabrik, Config(StartDevice())))
        {
            // The first connection made through a factory becomes its RootVerbindung.
            Assert.Same(verbindung, fabrik.RootVerbindung);
            IDorbetec server = (IDorbetec)new Server(verbindung).Server;

            // An "n:" reply comes back as null.
            Assert.Null(server.SetParameter(2000, 0, 72555));
            Assert.Null(server.SetParameter(1230, 1, 2.5f));
            Assert.Equal(72555, server.GetParameter(2000, 0));
            Assert.Equal(2.5f, server.GetParameter(1230, 1));

            // An "e:" reply becomes an Exception whose message is the text after the tag.
            Exception e = Assert.Throws<Exception>(() => server.GetParameter(9999, 0));
            Assert.Equal("unknown parameter 9999[0]", e.Message);

            // Tab, backslash and newline survive the round trip, so the proxy has to escape them
            // to keep the line format intact.
            Assert.Equal("a\tb\\c\nd", server.intern_directcall("a\tb\\c\nd"));
            Assert.Equal((ushort)3, server.PARAM_GetRWCfor(405)); // "i:3" converted to the declared UInt16
            Assert.Equal("3", server.GetFirmwareVersion());       // "i:3" converted to the declared String
            Assert.Equal("DORBETEC.DATLOG_QuickFormat", server.DATLOG_QuickFormat());
        }
    }

    [Fact]
    public void ConnectingToAClosedPortThrows()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The Verbindung constructor connects at once, so a port with no listener throws
        // SocketException.
        Assert.Throws<SocketException>(() => new Verbindung(Verbindungsfabrik.CreateVerbindungsFabrik("ETHERNET"), Config(port)));
    }

    [Fact]
    public void FactoriesAreEthernetAndRs232()
    {
        // Only these two names are known, in this order. Any other name, such as "USB", gives
        // null.
        Assert.Equal(new[] { "ETHERNET", "RS232" }, Verbindungsfabrik.GetAllVerbindungsfabriken());
        Assert.NotNull(Verbindungsfabrik.CreateVerbindungsFabrik("ETHERNET"));
        Assert.NotNull(Verbindungsfabrik.CreateVerbindungsFabrik("RS232"));
        Assert.Null(Verbindungsfabrik.CreateVerbindungsFabrik("USB"));
    }

    [Fact]
    public void Unknown32DataConvertsLikeItsNeighbours()
    {
        // With data = 300, the 8-bit conversions wrap: 300 - 256 = 44. Wider types keep 300, and
        // Boolean is true for a nonzero value.
        Unknown32Data u = new Unknown32Data { data = 300 };
        Assert.True(Convert.ToBoolean(u));
        Assert.Equal((char)300, Convert.ToChar(u));
        Assert.Equal((sbyte)44, Convert.ToSByte(u));
        Assert.Equal((byte)44, Convert.ToByte(u));
        Assert.Equal((short)300, Convert.ToInt16(u));
        Assert.Equal((ushort)300, Convert.ToUInt16(u));
        Assert.Equal(300, Convert.ToInt32(u));
        Assert.Equal(300u, Convert.ToUInt32(u));
        Assert.Equal(300L, Convert.ToInt64(u));
        Assert.Equal(300UL, Convert.ToUInt64(u));
        Assert.Equal(300f, Convert.ToSingle(u));
        Assert.Equal(300.0, Convert.ToDouble(u));
        Assert.Equal(TypeCode.Object, u.GetTypeCode());
        // Decimal, DateTime, string and other types are refused with InvalidCastException.
        Assert.Throws<InvalidCastException>(() => Convert.ToDecimal(u));
        Assert.Throws<InvalidCastException>(() => Convert.ToDateTime(u));
        Assert.Throws<InvalidCastException>(() => Convert.ToString(u, null));
        Assert.Throws<InvalidCastException>(() => Convert.ChangeType(u, typeof(Guid)));

        // 0xFFFFFFFE reads as -2 through the signed views and as 254 through the low byte. The
        // 64-bit and floating-point conversions treat it as unsigned, giving 4294967294.
        Unknown32Data n = new Unknown32Data { data = 0xFFFFFFFE };
        Assert.Equal(-2, n.AsS32);
        Assert.Equal((short)-2, n.AsS16);
        Assert.Equal((byte)254, n.AsU8);
        Assert.Equal(4294967294L, Convert.ToInt64(n));
        Assert.Equal(4294967294UL, Convert.ToUInt64(n));
        Assert.Equal(4294967294.0, Convert.ToDouble(n));
        Assert.Equal(4294967294f, Convert.ToSingle(n));
    }
}
