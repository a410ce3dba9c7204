// Stand-in for the globals and the natives of prothreads (the C++ protocol library, Windows, 32-bit) that
// Protocols_Win.cs names and that nothing in ProtocolsNet reaches: the globals as static fields, the natives
// as imports of prothreads.dll, which does not exist here (a call would throw DllNotFoundException).
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe com_connection_struct* com_start_of_static_list;
    internal static unsafe com_connection_struct* com_start_of_dynamic_list;
    internal static unsafe com_ifc_struct* com_start_of_ifc_list;
    internal static byte com_next_ifc_id;
    internal static int oi;
    internal static bool dispatchStopRequested;
    internal static bool dispatchRunning;

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void CopyVariant(PROTABS.Variant* c, PROTABS.Variant* v);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe sbyte* GetVariantText(PROTABS.Variant* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void SetVariantText(PROTABS.Variant* c, sbyte* text);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe PROTABS.Verbindung* CreateNullConnection(PROTABS.NullVerbindungFabrik* f, std.map* c, [MarshalAs(UnmanagedType.U1)] bool check);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void DestroyFactory(PROTABS.Verbindungsfabrik* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    internal static extern unsafe void DestroyConnection(PROTABS.Verbindung* c);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.ThisCall)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ConditionalFactoryAccepts(PROTABS.BedingteVerbindungsfabrik* c, PROTABS.Verbindung* f);

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_dispatch_all();

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_async_handler();

    [DllImport("prothreads.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void com_timer();
}
