// Stand-in for the globals and the natives of prothreads (the C++ protocol library, Windows, 32-bit) that
// Protocols_Win.cs names and that nothing in ProtocolsNet reaches: the globals as static fields, the natives
// as imports of prothreads.dll, which does not exist here (a call would throw DllNotFoundException).
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe com_connection_struct* oj;                        // static connection list
    internal static unsafe com_connection_struct* com_start_of_dynamic_list; // dynamic connection list
    internal static unsafe com_ifc_struct* ok;                               // interface list
    internal static byte ol;                                                 // next interface id
    internal static int oi;
    internal static bool tk;                                                 // dispatch loop: stop requested
    internal static bool tl;                                                 // dispatch loop: running

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void awf(PROTABS.Variant* c, PROTABS.Variant* v);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe sbyte* awx(PROTABS.Variant* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void zr(PROTABS.Variant* c, sbyte* text);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe PROTABS.Verbindung* aym(PROTABS.NullVerbindungFabrik* f, NativeStandard.j* c, [MarshalAs(UnmanagedType.U1)] bool check);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void ayk(PROTABS.Verbindungsfabrik* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void awy(PROTABS.Verbindung* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool agh(PROTABS.BedingteVerbindungsfabrik* c, PROTABS.Verbindung* f);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_dispatch_all();

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_async_handler();

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_timer();
}
