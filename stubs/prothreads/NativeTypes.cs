// Stand-in for the native type declarations of prothreads (the C++ protocol library, Windows, 32-bit) that
// Protocols_Win.cs, Verbindung.cs and Verbindungsfabrik.cs name. The decompiled code reaches into these types by
// 32-bit byte offsets, in functions that nothing here calls, so the types are empty; Variant keeps its native
// size of 40 bytes. Only Verbindung and Verbindungsfabrik carry fields, used by Verbindungen.cs.
using System;
using System.Runtime.InteropServices;

namespace PROTABS
{
    public unsafe struct Verbindung
    {
        public long unbeschaedigteAdresse; // the connection's own address while it is valid, 0 after release
        public IntPtr kanal;               // GCHandle of the StreamReader over the managed stream (stand-in)
    }

    public unsafe struct Verbindungsfabrik
    {
        public sbyte* name;                // "ETHERNET" or "RS232"
    }

    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct Variant { }

    // 1 error, 2 string, 3 binary, 4 bool, 5 int, 6 uint, 7 char, 8 uchar, 9 short, 10 ushort, 11 long, 12 ulong,
    // 13 float, 14 pointer, 15 unknown 32 bit, 16 array
    internal enum Variant_Type : sbyte { }

    internal struct Parameter { internal struct Resultstruct { } }
    internal struct Parameterwert { internal struct Resultstruct { } }
    internal struct AbstractParser { }
    internal struct BedingteVerbindungsfabrik { }
    internal struct NullVerbindungFabrik { }
    internal struct NullVerbindung { }
    internal struct ETHERNETFabrik { }
    internal struct ETHERNETVerbindung { }
    internal struct RS232Verbindung { }
    internal struct RPCProtocolFabrik { }
    internal struct RPCProtocolVerbindung { }
    internal struct USSProtocolFabrik { }
    internal struct USSVerbindung { }
    internal struct IApplication { }
    internal struct MyString { }
    internal struct OS_Bridge { }
    internal struct SingleLock { }
    internal struct _RPC_INPUT_DATA { }
    internal struct _USS_CHANNEL_DATA { }
}

namespace std
{
    internal struct exception { }
    internal struct map { } // the parameters of a connection or factory
    internal struct _Container_base0 { }
}

namespace Protocols
{
    internal struct OS_Windows { }
    internal struct OS_WindowsEvent { }
    internal struct OS_WindowsMutex { }
}

namespace IPC
{
    internal struct Pipe { }
    internal struct PipeMessage { }
    internal struct Queue { }
}

namespace ETHERNET
{
    internal struct SHandler { }
}

namespace ProtocolsNet
{
    internal struct IApplicationAdapter
    {
        public IntPtr peer; // GCHandle of the managed Verbindung
    }
}

internal struct com_connection_struct { }
internal struct com_connection_data_struct { }
internal struct com_ifc_struct { }
internal struct uss_channel_struct { }
internal struct _QUEUE_Struct { }
internal struct _DCB { }
internal struct _COMMTIMEOUTS { }
internal struct _COMSTAT { }
internal struct _OVERLAPPED { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct VerbindungHandle { } // GCHandle of a managed Verbindung
internal struct EndPointHandle { }   // GCHandle of an IPEndPoint
internal struct SocketHandle { }     // GCHandle of a Socket
