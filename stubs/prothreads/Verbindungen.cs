// Stand-in for the connection part of prothreads (the C++ protocol library, Windows, 32-bit): the registry of
// connection factories, opening a connection from its config, and one remote call on it. Written in C# here,
// with a plain line protocol instead of the native one.
//
// Factories: "ETHERNET" = TCP to config "IP" (string "a.b.c.d") and "PORT" (int or string);
//            "RS232"    = System.IO.Ports.SerialPort on config "COMPORT" (port name).
//
// Wire format (TCP or serial; one line each way, UTF-8, terminated by "\n"):
//   request:  METHOD{\tTYPE:VALUE}*     METHOD = the [CallMethod] name, e.g. DORBETEC.GetParameter
//   response: TYPE:VALUE
//   TYPE: i = Int32 (also Int16/SByte args), u = UInt32 (also UInt16/Byte args), f = Single (invariant culture,
//         "R" format), s = String, e = error (VALUE = error text; responses only), n = null / no value (VALUE empty).
//   String (and error) VALUEs are escaped: backslash -> \\ , newline -> \n , tab -> \t , carriage return -> \r.
//   e.g. "DORBETEC.GetParameter\tu:405\tu:2" -> "i:3";  "DORBETEC.GetParameter\tu:9999\tu:0" -> "e:unknown parameter 9999[0]"
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
    static readonly string[] fabrikNamen = { "ETHERNET", "RS232" };
    static readonly unsafe sbyte** registrierteFabriken = Registrieren();
    static readonly unsafe PROTABS.Verbindungsfabrik* fabriken = Fabriken();
    const int Timeout = 10000; // ms, for connecting and for each answer

    static unsafe sbyte** Registrieren()
    {
        sbyte** namen = (sbyte**)Marshal.AllocHGlobal(IntPtr.Size * (fabrikNamen.Length + 1));
        for (int i = 0; i < fabrikNamen.Length; i++)
            namen[i] = (sbyte*)Marshal.StringToHGlobalAnsi(fabrikNamen[i]);
        namen[fabrikNamen.Length] = null;
        return namen;
    }

    static unsafe PROTABS.Verbindungsfabrik* Fabriken()
    {
        PROTABS.Verbindungsfabrik* f = (PROTABS.Verbindungsfabrik*)Marshal.AllocHGlobal(sizeof(PROTABS.Verbindungsfabrik) * fabrikNamen.Length);
        for (int i = 0; i < fabrikNamen.Length; i++)
            f[i].name = registrierteFabriken[i];
        return f;
    }

    // null-terminated list of the factory names
    internal static unsafe sbyte** GetRegisteredVerbindungsfabriken()
    {
        return registrierteFabriken;
    }

    // the factory of a registered name (case-insensitive), null for an unknown name
    internal static unsafe PROTABS.Verbindungsfabrik* CreateVerbindungsFabrik(sbyte* name)
    {
        for (int i = 0; i < fabrikNamen.Length; i++)
            if (string.Equals(fabrikNamen[i], new string(name), StringComparison.OrdinalIgnoreCase))
                return fabriken + i;
        return null;
    }

    // opens the connection at once; throws on failure (SocketException, IOException, UnauthorizedAccessException ...)
    internal static unsafe PROTABS.Verbindung* OpenVerbindung(PROTABS.Verbindungsfabrik* fabrik, IDictionary config)
    {
        Stream strom;
        if (new string(fabrik->name) == "RS232")
        {
            SerialPort port = new SerialPort(Convert.ToString(config["COMPORT"]));
            port.ReadTimeout = Timeout;
            port.Open();
            strom = port.BaseStream;
        }
        else
        {
            TcpClient tcp = new TcpClient();
            IAsyncResult verbinden = tcp.BeginConnect(Convert.ToString(config["IP"]), Convert.ToInt32(config["PORT"]), null, null);
            if (!verbinden.AsyncWaitHandle.WaitOne(Timeout))
            {
                tcp.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            tcp.EndConnect(verbinden);
            tcp.ReceiveTimeout = Timeout;
            strom = tcp.GetStream();
        }
        PROTABS.Verbindung* v = (PROTABS.Verbindung*)Marshal.AllocHGlobal(sizeof(PROTABS.Verbindung));
        v->unbeschaedigteAdresse = (long)v;
        v->kanal = GCHandle.ToIntPtr(GCHandle.Alloc(new StreamReader(strom, new UTF8Encoding(false))));
        return v;
    }

    // one call = one request line and one answer line; the result is Int32, UInt32, Single, String or null,
    // or null with the device's error text in fehler
    internal static unsafe object CallVerbindung(PROTABS.Verbindung* v, string methode, object[] args, out string fehler)
    {
        if (v->unbeschaedigteAdresse != (long)v)
            throw new ObjectDisposedException("Verbindung");
        StringBuilder anfrage = new StringBuilder(methode);
        foreach (object arg in args)
            anfrage.Append('\t').Append(Kodieren(arg));
        byte[] zeile = Encoding.UTF8.GetBytes(anfrage.Append('\n').ToString());
        StreamReader leser = (StreamReader)GCHandle.FromIntPtr(v->kanal).Target;
        string antwort;
        lock (leser)
        {
            leser.BaseStream.Write(zeile, 0, zeile.Length);
            leser.BaseStream.Flush();
            antwort = leser.ReadLine();
        }
        if (antwort == null)
            throw new IOException("Verbindung vom Gerät geschlossen");
        if (antwort.Length < 2 || antwort[1] != ':')
            throw new InvalidDataException("Ungültige Antwort: " + antwort);
        string wert = antwort.Substring(2);
        fehler = null;
        switch (antwort[0])
        {
            case 'i': return int.Parse(wert, CultureInfo.InvariantCulture);
            case 'u': return uint.Parse(wert, CultureInfo.InvariantCulture);
            case 'f': return float.Parse(wert, NumberStyles.Float, CultureInfo.InvariantCulture);
            case 's': return Entschluesseln(wert);
            case 'n': return null;
            case 'e': fehler = Entschluesseln(wert); return null;
        }
        throw new InvalidDataException("Ungültige Antwort: " + antwort);
    }

    static string Kodieren(object arg)
    {
        if (arg == null)
            return "n:";
        switch (Type.GetTypeCode(arg.GetType()))
        {
            case TypeCode.Int32: case TypeCode.Int16: case TypeCode.SByte:
                return "i:" + Convert.ToInt32(arg).ToString(CultureInfo.InvariantCulture);
            case TypeCode.UInt32: case TypeCode.UInt16: case TypeCode.Byte:
                return "u:" + Convert.ToUInt32(arg).ToString(CultureInfo.InvariantCulture);
            case TypeCode.Single:
                return "f:" + ((float)arg).ToString("R", CultureInfo.InvariantCulture);
            case TypeCode.String:
                return "s:" + ((string)arg).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t").Replace("\r", "\\r");
        }
        throw new NotSupportedException("Argumenttyp " + arg.GetType().Name + " wird nicht übertragen");
    }

    static string Entschluesseln(string wert)
    {
        StringBuilder text = new StringBuilder(wert.Length);
        for (int i = 0; i < wert.Length; i++)
        {
            char c = wert[i];
            if (c == '\\' && i + 1 < wert.Length)
            {
                c = wert[++i];
                c = c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c;
            }
            text.Append(c);
        }
        return text.ToString();
    }
}
