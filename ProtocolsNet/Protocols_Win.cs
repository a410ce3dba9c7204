/*
 * Provides the Windows platform layer for a protocol stack that works on raw native memory. It
 * binds C runtime and kernel32 routines through P/Invoke and wraps operating-system callbacks in
 * Win32 calls. It reads and writes tagged Variant records, connection and interface linked lists,
 * a three-slot pipe, a ring-buffer queue and Base64 text, all at fixed byte offsets. Managed
 * connections, sockets and endpoints reach native structs only as GCHandle values stored in 32-bit
 * ints, so every layout here assumes 4-byte pointers. com_init and com_ifc_init must set the
 * global list heads before the channel and interface lookups run, and RunDispatchLoop repeats the
 * periodic dispatch until its stop flag is set.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Several imports bind the same msvcrt routine under different names. delete, FreeEventHandle,
	/// free, FreeNativeString and FreeNativeBuffer all reach free, and Allocate, malloc and
	/// AllocateRaw all reach malloc, so memory from any allocation name may be released through any
	/// of the free names.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// The exception imports use the thiscall convention, so the object being acted on is passed as
	/// the first argument. Each one binds to an exported symbol name of the runtime library rather
	/// than to a plain C name.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "??4exception@@QAEAAV0@ABV0@@Z", CallingConvention = CallingConvention.ThisCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* AssignException(std.exception* p0, std.exception* p1);

	[DllImport("msvcrt.dll", EntryPoint = "??1exception@@UAE@XZ", CallingConvention = CallingConvention.ThisCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyException(std.exception* p0);

	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* Allocate(uint p0);

	/// <summary>
	/// Every import sets SetLastError, so the runtime saves the Win32 error code right after the
	/// call for Marshal.GetLastWin32Error. SuppressUnmanagedCodeSecurity skips the per-call
	/// security stack walk.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CloseHandle(void* p0);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ReleaseMutex(void* p0);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ResetEvent(void* p0);

	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeEventHandle(void* p0);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* CreateEventA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetEvent(void* p0);

	/// <summary>
	/// Takes a handle and a timeout in milliseconds and returns a wait status code. The event and
	/// mutex wrappers below pass the endless timeout.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* malloc(uint p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AllocateRaw(uint p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyContainerBase(std._Container_base0* p0);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeNativeString(sbyte* p0);

	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeNativeBuffer(sbyte* p0);

	[DllImport("msvcrt.dll", EntryPoint = "??0exception@@QAE@ABQBD@Z", CallingConvention = CallingConvention.ThisCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	/// <summary>
	/// Used by test_lock and by the pipe slot locks: it stores the new value and returns the
	/// previous one in a single atomic step.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedExchange(int* p0, int p1);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern uint GetTickCount();

	/// <summary>
	/// _stricmp compares two NUL-terminated byte strings without regard to letter case and returns
	/// a negative, zero or positive result in the manner of strcmp.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "_stricmp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int stricmp(sbyte* p0, sbyte* p1);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PurgeComm(void* p0, uint p1);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetCommState(void* p0, _DCB* p1);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetCommState(void* p0, _DCB* p1);

	/// <summary>
	/// CreateFileA takes a NUL-terminated ANSI path as sbyte*, which is the form ToNativeString
	/// produces.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WaitCommEvent(void* p0, uint* p1, _OVERLAPPED* p2);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ClearCommError(void* p0, uint* p1, _COMSTAT* p2);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* strpbrk(sbyte* p0, sbyte* p1);

	/// <summary>
	/// strtoul, strtol and strtod parse from the start of a string and report through the second
	/// argument where parsing stopped, so a caller can detect trailing text.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint strtoul(sbyte* p0, sbyte** p1, int p2);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int strtol(sbyte* p0, sbyte** p1, int p2);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)][MethodImpl(MethodImplOptions.Unmanaged)][SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double strtod(sbyte* p0, sbyte** p1);

	/// <summary>
	/// The OS context pointer is ignored. A negative size becomes a very large unsigned request
	/// after the cast; for example, -1 asks for 4294967295 bytes.
	/// </summary>
	internal unsafe static void* AllocateMemory(Protocols.OS_Windows* c, int size)
	{
		return Module1.malloc((uint)size);
	}

	internal unsafe static void FreeMemory(Protocols.OS_Windows* c, void* pointer)
	{
		Module1.free(pointer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SleepMilliseconds(Protocols.OS_Windows* c, int milliseconds)
	{
		// Always reports success. The cast turns -1 into 4294967295, which Sleep treats as an
		// endless wait.
		Module1.Sleep((uint)milliseconds);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool YieldThread(Protocols.OS_Windows* c)
	{
		// A zero delay gives the rest of the current time slice to any other ready thread and then
		// returns at once.
		Module1.Sleep(0u);
		return true;
	}

	internal unsafe static void SignalEvent(Protocols.OS_WindowsEvent* c)
	{
		// The Win32 event handle sits in the second 32-bit word of the event object (byte offset
		// 4). ResetEventHandle and WaitEvent read the same slot.
		Module1.SetEvent((void*)(*(int*)((IntPtr)c + 4)));
	}

	internal unsafe static void ResetEventHandle(Protocols.OS_WindowsEvent* c)
	{
		Module1.ResetEvent((void*)(*(int*)((IntPtr)c + 4)));
	}

	internal unsafe static void WaitEvent(Protocols.OS_WindowsEvent* c)
	{
		// 4294967295 is the all-ones INFINITE timeout, so the call blocks until the event is
		// signalled, and the wait result is discarded.
		Module1.WaitForSingleObject((void*)(*(int*)((IntPtr)c + 4)), 4294967295u);
	}

	internal unsafe static void WaitMutex(Protocols.OS_WindowsMutex* c)
	{
		// Reads the same handle slot as the event wrappers and blocks without a timeout until this
		// thread owns the mutex. ReleaseMutexHandle must then give the mutex back from the same
		// thread.
		Module1.WaitForSingleObject((void*)(*(int*)((IntPtr)c + 4)), 4294967295u);
	}

	internal unsafe static void ReleaseMutexHandle(Protocols.OS_WindowsMutex* c)
	{
		Module1.ReleaseMutex((void*)(*(int*)((IntPtr)c + 4)));
	}

	/// <summary>
	/// Prepares raw memory as an empty Variant and releases nothing. It must not be used on a
	/// Variant that already owns a buffer.
	/// </summary>
	internal unsafe static PROTABS.Variant* ConstructVariant(PROTABS.Variant* c)
	{
		Module1.InitVariant(c);
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, PROTABS.Variant* v)
	{
		// Clearing first releases any heap buffer or nested array the target owns. InitVariant
		// then resets the inline buffer, and CopyVariant fills the Variant from v.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		Module1.CopyVariant(c, v);
		return c;
	}

	internal unsafe static void DestroyVariant(PROTABS.Variant* c)
	{
		Module1.ClearVariant(c);
	}

	internal unsafe static PROTABS.Variant_Type GetVariantType(PROTABS.Variant* c)
	{
		// The tag is one byte at offset 12. The code reads four bytes and keeps only the low one,
		// so whatever sits in the three bytes after it does not matter.
		return (PROTABS.Variant_Type)(sbyte)(*(int*)((IntPtr)c + 12));
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, int i)
	{
		// Every scalar assignment follows one pattern: release the old contents, reset to empty,
		// then write a type tag at offset 12 and the value at offset 0. This overload uses tag 5,
		// which VariantToObject returns as a boxed int.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 5;
		*(int*)c = i;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, float f)
	{
		// Tag 13 marks a float stored in the value word. VariantToInt and the other integer
		// readers truncate it toward zero.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 13;
		*(float*)c = f;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, uint ui)
	{
		// Tag 6 stores the unsigned value by its bit pattern, so 4294967295 is held as the int -1
		// and VariantToUInt returns it unchanged.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 6;
		*(int*)c = (int)ui;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, byte uchar)
	{
		// Tag 8 writes only the lowest byte of the value word, and the readers for tags 7 and 8
		// read just that byte, so stale upper bytes do no harm.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 8;
		*(byte*)c = uchar;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, short Short)
	{
		// Tag 9 stores a signed 16-bit value. VariantToInt sign-extends it, so -2 reads back as
		// -2, while VariantToUShort reads the same bits as 65534.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 9;
		*(short*)c = Short;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariant(PROTABS.Variant* c, ushort uShort)
	{
		// Tag 10 shares the 16-bit slot with tag 9, and the readers treat both tags alike.
		// VariantToInt loads the bits as a signed short, so 65535 stored here reads back as -1.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 10;
		*(ushort*)c = uShort;
		return c;
	}

	internal unsafe static PROTABS.Variant* GetVariantArray(PROTABS.Variant* c)
	{
		// For an array Variant (tag 16), offset 4 holds the element block that SetVariantArray
		// allocates, and GetVariantCount reads the element count from offset 0.
		return (PROTABS.Variant*)(*(int*)((IntPtr)c + 4));
	}

	internal unsafe static uint GetVariantCount(PROTABS.Variant* c)
	{
		return (uint)(*(int*)c);
	}

	internal unsafe static byte* GetVariantBinaryData(PROTABS.Variant* c)
	{
		// Binary bytes live on the heap when the pointer at offset 4 is non-zero and inline from
		// offset 16 otherwise, the same choice VariantToObject makes for tag 3.
		uint data = (uint)(*(int*)((IntPtr)c + 4));
		IntPtr ptr;
		if (data != 0u)
		{
			ptr = (IntPtr)data;
		}
		else
		{
			ptr = (IntPtr)((void*)((IntPtr)c + 16));
		}
		return (byte*)ptr;
	}

	internal unsafe static uint GetVariantLength(PROTABS.Variant* c)
	{
		// For binary contents the first word holds the byte count, which is how VariantToObject
		// reads it too.
		return (uint)(*(int*)c);
	}

	internal unsafe static void* GetVariantPointer(PROTABS.Variant* c)
	{
		// Returns the Variant's own address, so callers see the value word at offset 0 directly.
		return (void*)c;
	}

	internal unsafe static sbyte* ToNativeString(string s)
	{
		// Builds a NUL-terminated byte string by keeping the low 8 bits of each UTF-16 char. For
		// example, 'é' (U+00E9) becomes byte 0xE9 and '€' (U+20AC) becomes 0xAC. A null s throws
		// at ToCharArray.
		char[] chars = s.ToCharArray();
		int length = chars.Length;
		// length + 1 bytes leave room for the terminator written after the loop, so an empty
		// string yields a one-byte buffer. The buffer comes from msvcrt malloc and belongs to the
		// caller, who releases it with one of the free imports.
		sbyte* ptr = (sbyte*)Module1.AllocateRaw((uint)(length + 1));
		int i = 0;
		if (0 < length)
		{
			do
			{
				ptr[i] = (sbyte)chars[i];
				i++;
			}
			while (i < length);
		}
		ptr[i] = 0;
		return ptr;
	}

	internal unsafe static object VariantToObject(PROTABS.Variant* v)
	{
		// Maps the tag at offset 12 to a managed object. Any tag not handled below yields null.
		sbyte type = (sbyte)(*(int*)((IntPtr)v + 12));
		object result = null;
		if (type == 15)
		{
			// Tag 15 holds four opaque bytes and is passed on as a wrapper rather than as a
			// number.
			ProtocolsNet.Unknown32Data unknown32Data = new ProtocolsNet.Unknown32Data();
			unknown32Data.data = (uint)(*(int*)v);
			result = unknown32Data;
		}
		else if (type == 5)
		{
			// Each scalar branch reuses the matching reader, so the boxed type follows the tag:
			// int for 5 and 11, uint for 6 and 12, byte for 8 and float for 13.
			result = Module1.VariantToInt(v);
		}
		else if (type == 6)
		{
			result = Module1.VariantToUInt(v);
		}
		else if (type == 11)
		{
			result = Module1.VariantToLong(v);
		}
		else if (type == 12)
		{
			result = Module1.VariantToULong(v);
		}
		else if (type == 8)
		{
			result = Module1.VariantToByte(v);
		}
		else if (type == 13)
		{
			result = Module1.VariantToFloat(v);
		}
		else if (type == 2)
		{
			// Tag 2 is text. new string over an sbyte pointer reads up to the terminating zero
			// using the system ANSI code page.
			result = new string(Module1.GetVariantText(v));
		}
		else if (type == 3)
		{
			// Tag 3 takes its length from offset 0 and its bytes from the heap pointer at offset
			// 4, or from the inline buffer at offset 16 when that pointer is zero. The bytes are
			// copied into a new managed array, so the result stays valid after the Variant is
			// cleared.
			int length = *(int*)v;
			uint data = (uint)(*(int*)((IntPtr)v + 4));
			sbyte* bytes;
			if (data != 0u)
			{
				bytes = (sbyte*)data;
			}
			else
			{
				bytes = (sbyte*)((IntPtr)v + 16);
			}
			byte[] array = new byte[length];
			int i = 0;
			if (0 < length)
			{
				do
				{
					array[i] = (byte)bytes[i];
					i++;
				}
				while (i < length);
			}
			result = array;
		}
		else
		{
			if (type == 1)
			{
				// An error Variant (tag 1) is not returned but raised, with its text as the
				// exception message. Its error number at offset 8 is not carried along.
				throw new Exception(new string(Module1.GetVariantText(v)));
			}
			if (type == 16)
			{
				// Tag 16 elements are 40-byte Variants placed back to back from the pointer at
				// offset 4, each converted recursively, so nested arrays become nested object
				// arrays. For example, a count of 2 reads elements at offsets 0 and 40.
				int count = *(int*)v;
				object[] items = new object[count];
				int j = 0;
				if (0 < count)
				{
					int elements = *(int*)((IntPtr)v + 4);
					int offset = 0;
					do
					{
						int* element = (int*)(offset + elements);
						items[j] = Module1.VariantToObject((PROTABS.Variant*)element);
						j++;
						offset += 40;
					}
					while (j < count);
				}
				result = items;
			}
		}
		return result;
	}

	internal static object ConvertVariantType(Type from, Type to, object o)
	{
		// Looks up the System.Convert method named "To" plus the target type's short name whose
		// single parameter is of type from. For example, string to Int32 finds
		// Convert.ToInt32(string). The result is null when no such overload exists, and an
		// exception thrown by the conversion arrives wrapped in TargetInvocationException.
		string name = "To" + to.Name;
		MethodInfo method = typeof(Convert).GetMethod(name, new Type[]
		{
			from
		});
		object result;
		if (method != null)
		{
			result = method.Invoke(null, new object[]
			{
				o
			});
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal unsafe static std.map* GetNullFactoryParameters(PROTABS.NullVerbindungFabrik* f, std.map* c)
	{
		return c;
	}

	internal unsafe static PROTABS.Verbindung* CreateNullConnection(PROTABS.NullVerbindungFabrik* f, std.map* c)
	{
		// Both creators forward to the same three-argument overload and differ only in the flag
		// they pass.
		return Module1.CreateNullConnection(f, c, true);
	}

	internal unsafe static PROTABS.Verbindung* CreateNullConnectionUnchecked(PROTABS.NullVerbindungFabrik* f, std.map* c)
	{
		return Module1.CreateNullConnection(f, c, false);
	}

	internal unsafe static void DestroyNullFactory(PROTABS.NullVerbindungFabrik* c)
	{
		Module1.DestroyFactory((PROTABS.Verbindungsfabrik*)c);
	}

	internal unsafe static void* DeleteApplicationAdapter(ProtocolsNet.IApplicationAdapter* c, uint f)
	{
		// The managed connection's GCHandle lives at offset 4 of the adapter, and it is always
		// freed and its slot zeroed. Bit 0 of f also releases the adapter's own memory through
		// free, and the pointer is returned in either case.
		VerbindungHandle* ptr = (VerbindungHandle*)((IntPtr)c + 4);
		IntPtr value = new IntPtr(*(int*)ptr);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)ptr = 0;
		if ((f & 1u) > 0u)
		{
			Module1.delete((void*)c);
		}
		return (void*)c;
	}

	internal unsafe static void DestroyApplicationAdapter(ProtocolsNet.IApplicationAdapter* c)
	{
		// Releases the handle the same way as DeleteApplicationAdapter but never frees the adapter
		// memory.
		VerbindungHandle* ptr = (VerbindungHandle*)((IntPtr)c + 4);
		IntPtr value = new IntPtr(*(int*)ptr);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	internal unsafe static void NotifyMessageReceived(ProtocolsNet.IApplicationAdapter* c, PROTABS.Verbindung* v)
	{
		// Resolves the managed connection through the adapter's GCHandle and calls MessageReceived
		// on its application, doing nothing when no application is set. The target is cast without
		// a check, so the handle must hold a ProtocolsNet.Verbindung.
		IntPtr value = new IntPtr(*(int*)((IntPtr)c + 4));
		GCHandle gchandle = (GCHandle)value;
		ProtocolsNet.IApplication m_Application = ((ProtocolsNet.Verbindung)gchandle.Target).m_Application;
		if (m_Application != null)
		{
			m_Application.MessageReceived();
		}
	}

	[SecuritySafeCritical][DebuggerStepThrough]
	internal unsafe static VerbindungHandle* AllocGcHandle(VerbindungHandle* c)
	{
		// Allocates a strong GCHandle with no target and stores its integer form in the slot;
		// ToInt32 keeps the slot at four bytes. The target is filled in later, for example by
		// AssignGcHandle.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)c = handle.ToInt32();
		return c;
	}

	internal unsafe static VerbindungHandle* AllocGcHandle(VerbindungHandle* c, ProtocolsNet.Verbindung t)
	{
		// Works like the empty form, but the handle keeps t reachable for the garbage collector
		// until FreeGcHandleRef releases it.
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(int*)c = handle.ToInt32();
		return c;
	}

	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static void FreeGcHandleRef(VerbindungHandle* c)
	{
		// Frees the handle stored in the slot and zeroes the slot. The object it referenced can be
		// collected once no other reference remains.
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)c = 0;
	}

	internal unsafe static VerbindungHandle* AssignGcHandle(VerbindungHandle* c, VerbindungHandle* r)
	{
		// Copies only the target: c keeps its own handle and now refers to the connection r refers
		// to. Both handles must already exist, and each still needs its own free.
		IntPtr value = new IntPtr(*(int*)r);
		GCHandle gchandle = (GCHandle)value;
		ProtocolsNet.Verbindung verbindung = (ProtocolsNet.Verbindung)gchandle.Target;
		IntPtr value2 = new IntPtr(*(int*)c);
		GCHandle gchandle2 = (GCHandle)value2;
		gchandle2.Target = verbindung;
		return c;
	}

	[SecuritySafeCritical]
	internal unsafe static ProtocolsNet.Verbindung GetConnection(VerbindungHandle* c)
	{
		// Casts without a check. A handle allocated empty and never assigned yields null.
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		return (ProtocolsNet.Verbindung)gchandle.Target;
	}

	internal unsafe static int PipeReadChannel(IPC.Pipe* c, IPC.PipeMessage* output)
	{
		// Moves one three-word message through lpipe_read and converts the word count to bytes
		// with the shift; for example, 3 words become 12. A return of 0 means nothing was read.
		return Module1.lpipe_read((uint*)c, (uint*)output, 3) << 2;
	}

	internal unsafe static int PipeWriteChannel(IPC.Pipe* c, IPC.PipeMessage* input)
	{
		// Writes up to three words. Pipes set up by InitPipe hold exactly three words per slot, so
		// a full message is 12 bytes.
		return Module1.lpipe_write((uint*)c, (uint*)input, 3) << 2;
	}

	[SecuritySafeCritical]
	internal unsafe static ProtocolsNet.Verbindung GetConnectionTarget(VerbindungHandle* c)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		return (ProtocolsNet.Verbindung)gchandle.Target;
	}

	internal unsafe static PROTABS.MyString* InitMyString(PROTABS.MyString* c, sbyte* text)
	{
		// MyString is a fixed 20-byte buffer. strncpy copies at most 19 bytes and zero-fills the
		// rest when the text is shorter, and byte 19 is forced to zero because strncpy leaves no
		// terminator when the text is 19 bytes or longer. A 25-character text keeps its first 19.
		Module1.strncpy((sbyte*)c, text, 19u);
		*(sbyte*)((IntPtr)c + 19) = 0;
		return c;
	}

	internal unsafe static sbyte* GetMyStringText(PROTABS.MyString* c)
	{
		return (sbyte*)c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MyStringLess(PROTABS.MyString* c, PROTABS.MyString* s)
	{
		// Compares byte by byte as signed chars and returns true only when c sorts strictly before
		// s; it walks s with ptr and reads c at the fixed distance offset. For example, "ab" vs
		// "ac" stops at b < c and returns true, equal strings reach the terminator and return
		// false, and "a" vs "ab" finds 0 < 'b' and returns true. Bytes 0x80 and above count as
		// negative, so they sort before plain ASCII.
		sbyte cChar = *(sbyte*)c;
		sbyte sChar = *(sbyte*)s;
		sbyte* ptr = (sbyte*)s;
		if (cChar >= sChar)
		{
			long offset = (sbyte*)c - (sbyte*)s;
			do
			{
				if (cChar > sChar || cChar == 0)
				{
					return false;
				}
				ptr++;
				cChar = ptr[offset];
				sChar = *ptr;
			}
			while (cChar >= sChar);
		}
		return true;
	}

	internal unsafe static void com_init(com_connection_struct* conn_list, com_connection_struct* dynamic_list)
	{
		// Sets the heads of the two connection lists searched by com_get_channel,
		// com_first_channel, com_next_channel and com_new_channel. The nodes are used in place,
		// not copied.
		Module1.com_start_of_static_list = conn_list;
		Module1.com_start_of_dynamic_list = dynamic_list;
		Module1.oi = 0;
	}

	internal unsafe static void com_init_simple(com_connection_struct* conn_list)
	{
		// Replaces only the static list head and leaves the dynamic head as it was;
		// com_init_dynamic does the converse.
		Module1.com_start_of_static_list = conn_list;
		Module1.oi = 0;
	}

	internal unsafe static void com_init_dynamic(com_connection_struct* dynamic_list)
	{
		Module1.com_start_of_dynamic_list = dynamic_list;
	}

	internal unsafe static com_connection_struct* com_get_channel(byte ifc, byte master, byte adr)
	{
		// Searches the static list first and then the dynamic one. Each node keeps its next
		// pointer at offset 16 and its data pointer at offset 20, and a match needs data bytes 4,
		// 5 and 6 to equal ifc, master and adr. Nodes without data are skipped, and null comes
		// back once both lists are exhausted or both heads are null.
		bool searchingDynamic = false;
		com_connection_struct* ptr = Module1.com_start_of_static_list;
		if (Module1.com_start_of_static_list == null)
		{
			ptr = Module1.com_start_of_dynamic_list;
			searchingDynamic = true;
			if (ptr == null)
			{
				return null;
			}
		}
		while (true)
		{
			byte* data = (byte*)(*(int*)((IntPtr)ptr + 20));
			if (data != null && data[4] == ifc && data[5] == master && data[6] == adr)
			{
				return ptr;
			}
			ptr = (com_connection_struct*)(*(int*)((IntPtr)ptr + 16));
			if (ptr == null)
			{
				// The search switches from the static to the dynamic list only once, and reaching
				// the end of the dynamic list ends it.
				if (searchingDynamic)
				{
					return null;
				}
				ptr = Module1.com_start_of_dynamic_list;
				searchingDynamic = true;
				if (ptr == null)
				{
					return null;
				}
			}
		}
	}

	internal unsafe static com_connection_struct* com_next_channel(byte ifc, com_connection_struct* current, [MarshalAs(UnmanagedType.U1)] bool endlossuche)
	{
		// Returns the next node after current, in static-then-dynamic order, whose interface byte
		// equals ifc. The first node examined is current itself, which passedCurrent makes the
		// loop skip.
		bool searchingDynamic = false;
		bool passedCurrent = false;
		com_connection_struct* ptr = current;
		if (current == null)
		{
			ptr = Module1.com_first_channel(ifc);
			if (ptr == null)
			{
				return null;
			}
			passedCurrent = true; // without a current channel, the first one is the next
		}
		while (true)
		{
			byte* data = (byte*)(*(int*)((IntPtr)ptr + 20));
			if (data != null && passedCurrent && data[4] == ifc)
			{
				return ptr;
			}
			passedCurrent = true;
			ptr = (com_connection_struct*)(*(int*)((IntPtr)ptr + 16));
			if (ptr == null)
			{
				// At the end of the static list the walk moves to the dynamic list. At the end of
				// the dynamic list it returns null, or, with endlossuche set, wraps to the static
				// head. Example: static list A (ifc 1) and B (ifc 2), dynamic list C (ifc 1).
				// Asking from A returns C. Asking from C returns null, or A with endlossuche.
				if (!searchingDynamic)
				{
					ptr = Module1.com_start_of_dynamic_list;
					searchingDynamic = true;
				}
				else
				{
					if (!endlossuche)
					{
						return null;
					}
					ptr = Module1.com_start_of_static_list;
					searchingDynamic = false;
				}
				// The loop ends this way only when the list it has just switched to is empty. Then
				// endlossuche returns current itself, and otherwise the result is null.
				if (ptr == null)
				{
					break;
				}
			}
		}
		if (endlossuche)
		{
			return current;
		}
		return null;
	}

	internal unsafe static com_connection_struct* com_first_channel(byte ifc)
	{
		// Works like com_get_channel but matches on the interface byte alone, returning the first
		// such node of the static list, else of the dynamic list.
		bool searchingDynamic = false;
		com_connection_struct* ptr = Module1.com_start_of_static_list;
		if (Module1.com_start_of_static_list == null)
		{
			ptr = Module1.com_start_of_dynamic_list;
			searchingDynamic = true;
			if (ptr == null)
			{
				return null;
			}
		}
		while (true)
		{
			byte* data = (byte*)(*(int*)((IntPtr)ptr + 20));
			if (data != null && data[4] == ifc)
			{
				return ptr;
			}
			ptr = (com_connection_struct*)(*(int*)((IntPtr)ptr + 16));
			if (ptr == null)
			{
				if (searchingDynamic)
				{
					return null;
				}
				ptr = Module1.com_start_of_dynamic_list;
				searchingDynamic = true;
				if (ptr == null)
				{
					return null;
				}
			}
		}
	}

	internal unsafe static com_connection_struct* com_new_channel(com_connection_data_struct* con_data)
	{
		// New channels go only into the dynamic list, so nothing can be added without one.
		if (Module1.com_start_of_dynamic_list == null)
		{
			return null;
		}
		byte* newData = (byte*)con_data;
		bool searchingDynamic = false;
		// First pass: refuses the data when any node in either list already carries the same
		// interface, master and address bytes, so each triple maps to at most one channel.
		com_connection_struct* ptr = Module1.com_start_of_static_list;
		if (Module1.com_start_of_static_list == null)
		{
			ptr = Module1.com_start_of_dynamic_list;
			searchingDynamic = true;
		}
		while (ptr != null)
		{
			byte* data = (byte*)(*(int*)((IntPtr)ptr + 20));
			if (data != null && data[4] == newData[4] && data[5] == newData[5] && data[6] == newData[6])
			{
				return null;
			}
			ptr = (com_connection_struct*)(*(int*)((IntPtr)ptr + 16));
			if (ptr == null && !searchingDynamic)
			{
				ptr = Module1.com_start_of_dynamic_list;
				searchingDynamic = true;
			}
		}
		// Second pass: takes the first dynamic node that has no data or whose interface byte is 0,
		// which marks the slot as free.
		ptr = Module1.com_start_of_dynamic_list;
		while (ptr != null)
		{
			byte* data = (byte*)(*(int*)((IntPtr)ptr + 20));
			if (data == null || data[4] == 0)
			{
				*(int*)((IntPtr)ptr + 20) = (int)con_data;
				*(short*)newData = -1;
				*(short*)(newData + 2) = -1;
				// The attached data gets its first two 16-bit words set to -1 and bytes 7 to 10
				// cleared, and the node's words at offsets 0, 4, 8, 12 and 24 are zeroed. The
				// caller's interface, master and address bytes at 4 to 6 stay as given.
				newData[7] = 0;
				newData[8] = 0;
				newData[9] = 0;
				newData[10] = 0;
				*(int*)((IntPtr)ptr + 24) = 0;
				*(int*)ptr = 0;
				*(int*)((IntPtr)ptr + 4) = 0;
				*(int*)((IntPtr)ptr + 8) = 0;
				*(int*)((IntPtr)ptr + 12) = 0;
				return ptr;
			}
			ptr = (com_connection_struct*)(*(int*)((IntPtr)ptr + 16));
		}
		// Null also when every dynamic slot is taken.
		return null;
	}

	internal unsafe static void com_ifc_init(com_ifc_struct* ifc_list)
	{
		// Each com_ifc_struct in this list keeps its next pointer at offset 24 and its one-byte id
		// at offset 32.
		Module1.com_start_of_ifc_list = ifc_list;
	}

	internal unsafe static com_ifc_struct* com_ifc_get_ifc(byte ifc)
	{
		// Linear search by id; returns null when the id is absent or the list is empty.
		com_ifc_struct* ptr = Module1.com_start_of_ifc_list;
		while (ptr != null)
		{
			if (*(byte*)((IntPtr)ptr + 32) == ifc)
			{
				return ptr;
			}
			ptr = (com_ifc_struct*)(*(int*)((IntPtr)ptr + 24));
		}
		return null;
	}

	internal unsafe static com_ifc_struct* GetNextIfc(com_ifc_struct* currentIfc)
	{
		com_ifc_struct* result;
		// A null cursor starts at the head, so repeated calls that begin with null visit every
		// interface and then return null.
		if (currentIfc == null)
		{
			result = Module1.com_start_of_ifc_list;
		}
		else
		{
			result = (com_ifc_struct*)(*(int*)((IntPtr)currentIfc + 24));
		}
		return result;
	}

	internal unsafe static byte NextInterfaceId()
	{
		// Returns com_next_ifc_id when no interface uses it. Otherwise it advances the counter,
		// wrapping from 255 to 1 so that 0 is skipped, and rescans the whole list. The counter
		// stays at the id returned, so a second call before insertion returns the same id.
		// Example: with ids 1 and 2 in use and the counter at 1, it moves to 2, then 3, and
		// returns 3.
		while (true)
		{
			com_ifc_struct* ptr = Module1.com_start_of_ifc_list;
			if (Module1.com_start_of_ifc_list == null)
			{
				break;
			}
			while (*(byte*)((IntPtr)ptr + 32) != Module1.com_next_ifc_id)
			{
				ptr = (com_ifc_struct*)(*(int*)((IntPtr)ptr + 24));
				if (ptr == null)
				{
					return Module1.com_next_ifc_id;
				}
			}
			Module1.com_next_ifc_id = (byte)(Module1.com_next_ifc_id + 1);
			if (Module1.com_next_ifc_id == 0)
			{
				Module1.com_next_ifc_id = 1;
			}
		}
		return Module1.com_next_ifc_id;
	}

	internal unsafe static void com_ifc_insert(com_ifc_struct* @interface)
	{
		*(int*)((IntPtr)@interface + 24) = (int)Module1.com_start_of_ifc_list;
		*(byte*)((IntPtr)@interface + 32) = Module1.NextInterfaceId();
		// The id is chosen while the new node is not yet reachable from the head, so the scan
		// cannot see it. Only then does the node become the new head.
		Module1.com_start_of_ifc_list = @interface;
	}

	internal unsafe static void com_ifc_remove(com_ifc_struct* @interface)
	{
		// Unlinks the node by address, fixing either the head or the predecessor's next pointer,
		// and sets its id to 0. A node that is not in the list leaves everything unchanged, and
		// the removed node's next pointer is not cleared.
		com_ifc_struct* ptr = Module1.com_start_of_ifc_list;
		com_ifc_struct* ptr2 = null;
		while (ptr != null)
		{
			if (ptr == @interface)
			{
				if (ptr == Module1.com_start_of_ifc_list)
				{
					Module1.com_start_of_ifc_list = (com_ifc_struct*)(*(int*)((IntPtr)ptr + 24));
				}
				else
				{
					*(int*)((IntPtr)ptr2 + 24) = *(int*)((IntPtr)ptr + 24);
				}
				*(byte*)((IntPtr)ptr + 32) = 0;
				return;
			}
			ptr2 = ptr;
			ptr = (com_ifc_struct*)(*(int*)((IntPtr)ptr + 24));
		}
	}

	internal unsafe static uint test_lock(uint* s)
	{
		// Atomically sets the word to 1 and returns its previous value. 0 means the caller now
		// holds the lock, and 1 means another holder has it.
		return (uint)Module1.InterlockedExchange((int*)s, 1);
	}

	/// <summary>
	/// Releases with a plain store of 0, so call it only after test_lock returned 0.
	/// </summary>
	internal unsafe static void release_lock(uint* s)
	{
		*(int*)s = 0;
	}

	internal unsafe static uint* lpipe_init(uint* pipemem, int size)
	{
		// Lays out a triple-buffered pipe of size 32-bit words. Words 0-2 are slot locks, 3-5 slot
		// full flags, 6 the index of the last written slot, 7 the slot capacity in words, 8-10 the
		// slot buffer addresses, and the buffers start at word 11. At least 14 words are needed,
		// one per slot after the header, and smaller sizes return null.
		uint* result;
		if (size < 14)
		{
			result = null;
		}
		else
		{
			// Example: size 20 gives (20 - 11) / 3 = 3 words per slot, with buffers at byte
			// offsets 44, 56 and 68, filling exactly 80 bytes. Words left over by the division lie
			// beyond the last slot.
			size = (size - 11) / 3;
			*(int*)(pipemem + 7) = size;
			*(int*)(pipemem + 8) = (int)(pipemem + 11);
			*(int*)(pipemem + 9) = (int)((byte*)pipemem + size * 4 + 44);
			*(int*)(pipemem + 10) = (int)((byte*)pipemem + size * 8 + 44);
			*(int*)pipemem = 0;
			*(int*)(pipemem + 1) = 0;
			*(int*)(pipemem + 2) = 0;
			*(int*)(pipemem + 3) = 0;
			*(int*)(pipemem + 4) = 0;
			*(int*)(pipemem + 5) = 0;
			*(int*)(pipemem + 6) = 0;
			// Locks, flags and the last-written index all start at 0, so the pipe begins empty and
			// the first write goes to slot 1.
			result = pipemem;
		}
		return result;
	}

	internal unsafe static int lpipe_read(uint* pipemem, uint* buffer, int size)
	{
		// A null pipe reads nothing.
		if (pipemem == null)
		{
			return 0;
		}
		byte* pipe = (byte*)pipemem;
		int tries = 3;
		// Starts at the most recently written slot and walks forward, so the newest complete
		// message is found first.
		uint slot = (uint)(*(int*)(pipe + 24));
		do
		{
			// Takes the slot's lock atomically. A slot held by another thread is skipped without
			// costing a try, so the loop keeps cycling while locks are busy.
			if (Module1.InterlockedExchange((int*)(pipe + slot * 4u), 1) == 0)
			{
				// -1 in the full flag marks a slot that holds a message. The flag stays set after
				// reading, so the same message can be read again until a writer replaces it.
				if (*(int*)(pipe + slot * 4u + 12) == -1)
				{
					uint* source = (uint*)(*(int*)(pipe + slot * 4u + 32));
					uint capacity = (uint)(*(int*)(pipe + 28));
					int count;
					// Copies at most the slot capacity; for example, a request of 5 words from
					// 3-word slots copies 3, and the word count is returned.
					if ((uint)size < capacity)
					{
						count = size;
					}
					else
					{
						count = (int)capacity;
					}
					int bytes = count << 2;
					Module1.memmove((void*)buffer, (void*)source, (uint)bytes);
					*(int*)(pipe + slot * 4u) = 0;
					return bytes >> 2;
				}
				// An empty slot costs one try, and after three empty slots the read gives up with
				// 0.
				tries--;
				*(int*)(pipe + slot * 4u) = 0;
			}
			slot = (slot + 1u) % 3u;
		}
		while (tries != 0);
		return 0;
	}

	internal unsafe static int lpipe_write(uint* pipemem, uint* buffer, int size)
	{
		if (pipemem == null)
		{
			return 0;
		}
		byte* pipe = (byte*)pipemem;
		// Writes into the slot after the last written one, moving past any slot whose lock is
		// taken and spinning until a free one is found, so a reader holding one slot does not stop
		// the writer.
		uint slot = (uint)(*(int*)(pipe + 24) + 1) % 3u;
		if (Module1.InterlockedExchange((int*)(pipe + slot * 4u), 1) != 0)
		{
			do
			{
				slot = (slot + 1u) % 3u;
			}
			while (Module1.InterlockedExchange((int*)(pipe + slot * 4u), 1) != 0);
		}
		int target = *(int*)(pipe + slot * 4u + 32);
		uint capacity = (uint)(*(int*)(pipe + 28));
		int count;
		// Longer input is cut to the slot capacity, and the return value is the number of words
		// actually stored.
		if ((uint)size < capacity)
		{
			count = size;
		}
		else
		{
			count = (int)capacity;
		}
		int bytes = count << 2;
		Module1.memmove((void*)target, (void*)buffer, (uint)bytes);
		*(int*)(pipe + slot * 4u + 12) = -1;
		*(int*)(pipe + slot * 4u) = 0;
		*(int*)(pipe + 24) = (int)slot;
		// Marking the slot full and recording it as last written makes it the first slot the next
		// read tries. For example, with slot 2 last written, this write used slot 0.
		return bytes >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QUEUE_Put(_QUEUE_Struct* Qp, void* Op)
	{
		// Queue header: write pointer at offset 0, read pointer at 4, storage start at 8, capacity
		// in items at 12 and item size at 16. Moving past the end of storage wraps to the start. A
		// put is refused when it would make the write pointer equal the read pointer, so one slot
		// always stays empty and N slots hold at most N - 1 items.
		ushort itemSize = *(ushort*)((IntPtr)Qp + 16);
		int write = *(int*)Qp;
		uint next = (uint)write + itemSize;
		uint start = (uint)(*(int*)((IntPtr)Qp + 8));
		if (!(next < (uint)(*(int*)((IntPtr)Qp + 12) * itemSize + (int)start)))
		{
			next = start;
		}
		if (next == (uint)(*(int*)((IntPtr)Qp + 4)))
		{
			return false;
		}
		// Copies the item byte by byte and publishes the new write pointer only after the data is
		// in place.
		byte* target = (byte*)write;
		byte* source = (byte*)Op;
		for (uint i = 0u; i < *(ushort*)((IntPtr)Qp + 16); i += 1u)
		{
			*target = *source;
			target++;
			source++;
		}
		*(int*)Qp = (int)next;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QUEUE_Get(_QUEUE_Struct* Qp, void* Op)
	{
		// Equal read and write pointers mean the queue is empty.
		uint read = (uint)(*(int*)((IntPtr)Qp + 4));
		if (*(int*)Qp == (int)read)
		{
			return false;
		}
		ushort itemSize = *(ushort*)((IntPtr)Qp + 16);
		uint next = read + itemSize;
		uint start = (uint)(*(int*)((IntPtr)Qp + 8));
		// The read pointer wraps when it reaches exactly the end of storage, which holds because
		// both pointers move in whole items.
		if (next == (uint)(*(int*)((IntPtr)Qp + 12) * itemSize + (int)start))
		{
			next = start;
		}
		byte* target = (byte*)Op;
		byte* source = (byte*)read;
		for (uint i = 0u; i < *(ushort*)((IntPtr)Qp + 16); i += 1u)
		{
			*target = *source;
			target++;
			source++;
		}
		*(int*)((IntPtr)Qp + 4) = (int)next;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QUEUE_PeekNext(_QUEUE_Struct* Qp, void* Op)
	{
		// Copies the oldest item as QUEUE_Get does but leaves the read pointer, so the same item
		// comes back until a get removes it.
		uint read = (uint)(*(int*)((IntPtr)Qp + 4));
		if (*(int*)Qp == (int)read)
		{
			return false;
		}
		byte* target = (byte*)Op;
		byte* source = (byte*)read;
		for (uint i = 0u; i < *(ushort*)((IntPtr)Qp + 16); i += 1u)
		{
			*target = *source;
			target++;
			source++;
		}
		return true;
	}

	internal unsafe static byte uss_byte_available(void* handle)
	{
		// The channel pointer sits at offset 24 of the handle. The result is 1 when the 32-bit
		// fields at offsets 352 and 356 of the channel differ and 0 when they are equal.
		uss_channel_struct* channel = (uss_channel_struct*)(*(int*)((IntPtr)handle + 24));
		byte result;
		if (*(int*)((IntPtr)channel + 352) - *(int*)((IntPtr)channel + 356) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal unsafe static byte uss_writebuffer_free(void* handle)
	{
		uss_channel_struct* channel = (uss_channel_struct*)(*(int*)((IntPtr)handle + 24));
		// Returns 1 when the field at offset 336 is below the one at 328, compared unsigned.
		byte result = (byte)((uint)(*(int*)((IntPtr)channel + 336)) < (uint)(*(int*)((IntPtr)channel + 328)) ? 1 : 0);
		return result;
	}

	internal static byte EncodeBase64Char(sbyte c)
	{
		byte result;
		// Maps a 6-bit value to the Base64 alphabet. 0-25 give 'A'-'Z' (c + 65), 26-51 give
		// 'a'-'z' (c + 71, so 26 gives 97), and 52-61 give '0'-'9' (c - 4, so 52 gives 48). 62
		// gives '+', and every value above 62 gives '/'.
		if (c < 26)
		{
			result = (byte)(c + 65);
		}
		else
		{
			if (c < 52)
			{
				result = (byte)(c + 71);
			}
			else
			{
				if (c < 62)
				{
					result = (byte)(c - 4);
				}
				else
				{
					if (c != 62)
					{
						result = 47;
					}
					else
					{
						result = 43;
					}
				}
			}
		}
		return result;
	}

	internal static sbyte DecodeBase64Char(byte c)
	{
		sbyte result;
		// Inverts EncodeBase64Char. Each range test subtracts the first code and casts to byte, so
		// codes below the range wrap to large numbers and fail; for example, '0' (48) - 65 becomes
		// 239. Lowercase maps by c - 71 and digits by c + 4, '+' gives 62, and every other byte,
		// '/' and '=' included, gives 63.
		if ((byte)(c - 65) <= 25)
		{
			result = (sbyte)(c - 65);
		}
		else
		{
			if ((byte)(c - 97) <= 25)
			{
				result = (sbyte)(c - 71);
			}
			else
			{
				if ((byte)(c - 48) <= 9)
				{
					result = (sbyte)(c + 4);
				}
				else
				{
					if (c != 43)
					{
						result = 63;
					}
					else
					{
						result = 62;
					}
				}
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBase64Char(sbyte c)
	{
		bool result;
		// Accepts the 64 alphabet characters and the '=' pad, using the same wrapping range tests
		// as DecodeBase64Char.
		if ((byte)(c - 65) <= 25)
		{
			result = true;
		}
		else
		{
			if ((byte)(c - 97) <= 25)
			{
				result = true;
			}
			else
			{
				if ((byte)(c - 48) <= 9)
				{
					result = true;
				}
				else
				{
					if (c == 43)
					{
						result = true;
					}
					else
					{
						if (c == 47)
						{
							result = true;
						}
						else
						{
							result = (c == 61);
						}
					}
				}
			}
		}
		return result;
	}

	internal static int ComputeEncodedSize(int sizeToEncode)
	{
		// Derives the size as (n - 2 * (n / 3)) * 4, with shifts doing the multiplications: 6
		// bytes give (6 - 4) * 4 = 8, and 3 bytes give 4.
		int num = sizeToEncode / 3;
		return sizeToEncode - (num << 1) << 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncodeBase64(byte* buf, int* resultSize, int maxsize, sbyte* encodeable, int sizeToEncode)
	{
		// The size check runs before anything is written, so a buffer that is too small leaves
		// both buf and resultSize untouched.
		if (Module1.ComputeEncodedSize(sizeToEncode) > maxsize)
		{
			return false;
		}
		*resultSize = 0;
		// index points at the second byte of each 3-byte group, so index - 1 is the first byte.
		// Missing second or third bytes count as 0, and their output positions become '=' (61).
		// Example: the single byte 77 gives 77 >> 2 = 19 ('T') and (77 << 4) & 48 = 16 ('Q'), then
		// two pads, so "TQ==".
		for (int index = 1; index - 1 < sizeToEncode; index += 3)
		{
			byte first = (byte)encodeable[index - 1];
			byte second = 0;
			byte third = 0;
			if (index < sizeToEncode)
			{
				second = (byte)encodeable[index];
			}
			if (index + 1 < sizeToEncode)
			{
				third = (byte)encodeable[index + 1];
			}
			buf[(*resultSize)++] = Module1.EncodeBase64Char((sbyte)(first >> 2));
			buf[(*resultSize)++] = Module1.EncodeBase64Char((sbyte)(((first << 4) & 48) | (second >> 4)));
			if (index < sizeToEncode)
			{
				buf[(*resultSize)++] = Module1.EncodeBase64Char((sbyte)(((second << 2) & 60) | (third >> 6)));
			}
			else
			{
				buf[(*resultSize)++] = 61;
			}
			if (index + 1 < sizeToEncode)
			{
				buf[(*resultSize)++] = Module1.EncodeBase64Char((sbyte)(third & 63));
			}
			else
			{
				buf[(*resultSize)++] = 61;
			}
		}
		return true;
	}

	internal static int ComputeDecodedSize(int sizeToDecode)
	{
		// Three bytes per four characters, rounded down: 8 characters give 6.
		return sizeToDecode * 3 / 4;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DecodeBase64(sbyte* buf, int* resultSize, int maxsize, byte* decodeable, int sizeToDecode)
	{
		*resultSize = 0;
		// Decodes in groups of four. A short final group is completed with 'A' in the second
		// position and '=' in the third and fourth.
		for (int index = 0; index < sizeToDecode; index += 4)
		{
			byte first = decodeable[index];
			byte second = 65;
			byte third = 61;
			byte fourth = 61;
			if (index + 1 < sizeToDecode)
			{
				second = decodeable[index + 1];
			}
			if (index + 2 < sizeToDecode)
			{
				third = decodeable[index + 2];
			}
			if (index + 3 < sizeToDecode)
			{
				fourth = decodeable[index + 3];
			}
			byte secondValue = (byte)Module1.DecodeBase64Char(second);
			byte thirdValue = (byte)Module1.DecodeBase64Char(third);
			byte fourthValue = (byte)Module1.DecodeBase64Char(fourth);
			// Space is checked before every byte written, so decoding stops with false as soon as
			// maxsize bytes are filled, and resultSize then holds the count written so far.
			if (*resultSize >= maxsize)
			{
				return false;
			}
			// Example: "TQ==" gives (19 << 2) | (16 >> 4) = 77, and the two later bytes are
			// skipped because both positions hold '='.
			buf[(*resultSize)++] = (sbyte)(((byte)Module1.DecodeBase64Char(first) << 2) | (secondValue >> 4));
			// A '=' in the third or fourth position drops the byte that would need it. Characters
			// outside the alphabet are not rejected and decode as 63.
			if (third != 61)
			{
				if (*resultSize >= maxsize)
				{
					return false;
				}
				buf[(*resultSize)++] = (sbyte)(((secondValue << 4) & 240) | (thirdValue >> 2));
			}
			if (fourth != 61)
			{
				if (*resultSize >= maxsize)
				{
					return false;
				}
				buf[(*resultSize)++] = (sbyte)(((thirdValue << 6) & 192) | fourthValue);
			}
		}
		return true;
	}

	internal unsafe static void DestroyConditionalFactory(PROTABS.BedingteVerbindungsfabrik* c)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EthernetFactoryAccepts(PROTABS.ETHERNETFabrik* c, PROTABS.Verbindung* f)
	{
		return false;
	}

	[SecuritySafeCritical][DebuggerStepThrough]
	internal unsafe static EndPointHandle* AllocEndPointHandle(EndPointHandle* c)
	{
		// Endpoint and socket handles follow the AllocGcHandle pattern: a strong GCHandle with no
		// target, stored as a 32-bit int, filled by SetEndPoint or SetSocket and released by the
		// matching free call.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)c = handle.ToInt32();
		return c;
	}

	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static void FreeEndPointHandle(EndPointHandle* c)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)c = 0;
	}

	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static EndPointHandle* SetEndPoint(EndPointHandle* c, System.Net.IPEndPoint t)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		// Replaces the target of the existing handle rather than allocating a new one, so
		// AllocEndPointHandle must have run first.
		gchandle.Target = t;
		return c;
	}

	[SecuritySafeCritical][DebuggerStepThrough]
	internal unsafe static SocketHandle* AllocSocketHandle(SocketHandle* c)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)c = handle.ToInt32();
		return c;
	}

	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static void FreeSocketHandle(SocketHandle* c)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)c = 0;
	}

	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static SocketHandle* SetSocket(SocketHandle* c, System.Net.Sockets.Socket t)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		// As with SetEndPoint, only the target changes, and the slot must already hold a live
		// handle.
		gchandle.Target = t;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EthernetIsReady(PROTABS.ETHERNETVerbindung* c)
	{
		return true;
	}

	internal unsafe static void* GetEthernetHandler(PROTABS.ETHERNETVerbindung* c)
	{
		// Returns the pointer stored at offset 40, whereas GetRs232Handle returns the address of
		// offset 40 itself.
		return (void*)(*(int*)((IntPtr)c + 40));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WaitForEthernetData(PROTABS.ETHERNETVerbindung* c)
	{
		// The socket's GCHandle is at offset 4 of the handler that offset 40 points to. The loop
		// polls every millisecond while the socket reports connected. It returns true once bytes
		// are available and false after the connection drops.
		ETHERNET.SHandler* shandler = (ETHERNET.SHandler*)(*(int*)((IntPtr)c + 40));
		IntPtr value = new IntPtr(*(int*)((IntPtr)shandler + 4));
		GCHandle gchandle = (GCHandle)value;
		System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)gchandle.Target;
		while (socket.Connected)
		{
			IntPtr value2 = new IntPtr(*(int*)((IntPtr)shandler + 4));
			GCHandle gchandle2 = (GCHandle)value2;
			if (((System.Net.Sockets.Socket)gchandle2.Target).Available > 0)
			{
				return true;
			}
			System.Threading.Thread.Sleep(1);
			// The handle is read again on each pass, so a socket swapped into the handler
			// meanwhile is the one checked next.
			value = new IntPtr(*(int*)((IntPtr)shandler + 4));
			gchandle = (GCHandle)value;
			socket = (System.Net.Sockets.Socket)gchandle.Target;
		}
		return false;
	}

	[SecuritySafeCritical]
	internal unsafe static System.Net.Sockets.Socket GetSocket(SocketHandle* c)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		return (System.Net.Sockets.Socket)gchandle.Target;
	}

	internal unsafe static void* BridgeAllocate(PROTABS.OS_Bridge* c, int size)
	{
		// The bridge functions do nothing: allocation yields null, freeing is empty and sleep
		// reports false.
		return null;
	}

	internal unsafe static void BridgeFree(PROTABS.OS_Bridge* c, void* pointer)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BridgeSleep(PROTABS.OS_Bridge* c, int milliseconds)
	{
		return false;
	}

	internal unsafe static void SetVariantError(PROTABS.Variant* c, sbyte* error)
	{
		// Stores the text, error number 0 and tag 1. VariantToObject throws for tag 1, while the
		// numeric readers return the error number.
		Module1.SetVariantText(c, error);
		*(short*)((IntPtr)c + 8) = 0;
		*(sbyte*)((IntPtr)c + 12) = 1;
	}

	internal unsafe static void DestroyRpcFactory(PROTABS.RPCProtocolFabrik* c)
	{
	}

	internal unsafe static std.map* GetRpcFactoryParameters(PROTABS.RPCProtocolFabrik* c, std.map* f)
	{
		return f;
	}

	internal unsafe static PROTABS._RPC_INPUT_DATA* InitRpcInputData(PROTABS._RPC_INPUT_DATA* c)
	{
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RpcFactoryAccepts(PROTABS.RPCProtocolFabrik* c, PROTABS.Verbindung* f)
	{
		Module1.EnsureInitialized();
		Module1.ConditionalFactoryAccepts((PROTABS.BedingteVerbindungsfabrik*)c, f);
		return false;
	}

	/// <summary>
	/// Only stores the application pointer at offset 60 of the factory; SetUssApplication uses the
	/// same offset.
	/// </summary>
	internal unsafe static void SetRpcApplication(PROTABS.RPCProtocolFabrik* c, PROTABS.IApplication* f)
	{
		*(int*)((IntPtr)c + 60) = (int)f;
	}

	internal unsafe static void DestroyParameterResult(PROTABS.Parameter.Resultstruct* c)
	{
		// Treats the result struct as a Variant, so clearing it releases any buffer the Variant
		// owns.
		Module1.ClearVariant((PROTABS.Variant*)c);
	}

	internal unsafe static void DestroyParameterValueResult(PROTABS.Parameterwert.Resultstruct* c)
	{
		Module1.ClearVariant((PROTABS.Variant*)c);
	}

	internal unsafe static PROTABS.Parameter.Resultstruct* InitParameterResult(PROTABS.Parameter.Resultstruct* c)
	{
		Module1.InitVariant((PROTABS.Variant*)c);
		return c;
	}

	internal unsafe static PROTABS.Parameterwert.Resultstruct* InitParameterValueResult(PROTABS.Parameterwert.Resultstruct* c)
	{
		Module1.InitVariant((PROTABS.Variant*)c);
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetRpcResult(PROTABS.RPCProtocolVerbindung* c, PROTABS.Variant* v)
	{
		// The stored result is a Variant embedded at offset 560 of the connection. It is cleared
		// before the copy so its old buffers are released, and then the byte at offset 553 is set
		// to 1.
		PROTABS.Variant* ptr = (PROTABS.Variant*)((IntPtr)c + 560);
		Module1.ClearVariant(ptr);
		Module1.InitVariant(ptr);
		Module1.CopyVariant(ptr, v);
		*(sbyte*)((IntPtr)c + 553) = 1;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasRpcResult(PROTABS.RPCProtocolVerbindung* c)
	{
		// Reads the byte at offset 552; any nonzero value means true.
		return *(byte*)((IntPtr)c + 552) != 0;
	}

	internal unsafe static void DestroyRpcConnection(PROTABS.RPCProtocolVerbindung* c)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Rs232IsReady(PROTABS.RS232Verbindung* c)
	{
		return true;
	}

	internal unsafe static byte Rs232Status(void* handle)
	{
		return byte.MaxValue;
	}

	internal unsafe static void* GetRs232Handle(PROTABS.RS232Verbindung* c)
	{
		// Returns an address inside the connection rather than a pointer stored there.
		return (void*)((IntPtr)c + 40);
	}

	internal unsafe static PROTABS.Variant* AssignVariantLong(PROTABS.Variant* c, int Long)
	{
		// Tag 11 stores a 32-bit value, which VariantToObject returns as an int.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 11;
		*(int*)c = Long;
		return c;
	}

	internal unsafe static PROTABS.Variant* AssignVariantULong(PROTABS.Variant* c, uint @ulong)
	{
		// Tag 12 stores the value by its bit pattern, and VariantToObject returns it as a uint.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 12;
		*(int*)c = (int)@ulong;
		return c;
	}

	internal unsafe static sbyte* SkipSpaces(PROTABS.AbstractParser* c, sbyte* input)
	{
		// Skips only the space character (32), not tabs or line breaks, and returns a pointer to
		// the first other byte. A string of spaces alone stops at its terminator.
		if (*input == 32)
		{
			do
			{
				input = (sbyte*)((IntPtr)input + 1);
			}
			while (*input == 32);
		}
		return input;
	}

	internal unsafe static void SetParameterValueResult(PROTABS.Parameterwert* c, PROTABS.Parameterwert.Resultstruct* pResult)
	{
		*(int*)((IntPtr)c + 4) = (int)pResult;
	}

	internal unsafe static void* DeleteVariant(PROTABS.Variant* c, uint f)
	{
		// Clears the contents. Bit 0 of f also frees the Variant's own memory, which must then
		// have come from malloc.
		Module1.ClearVariant(c);
		if ((f & 1u) > 0u)
		{
			Module1.delete((void*)c);
		}
		return (void*)c;
	}

	internal unsafe static void RunDispatchLoop(void* param)
	{
		// Setting the running flag and clearing the stop flag first means any stop requested
		// before the loop starts is discarded. Each pass sleeps 1 ms and then runs the dispatch,
		// the async handler and the timer in that order. The stop flag is checked only between
		// passes.
		Module1.dispatchRunning = true;
		Module1.dispatchStopRequested = false;
		if (!Module1.dispatchStopRequested)
		{
			do
			{
				Module1.Sleep(1u);
				Module1.com_dispatch_all();
				Module1.com_async_handler();
				Module1.com_timer();
			}
			while (!Module1.dispatchStopRequested);
		}
		// Reset after the last pass, so dispatchRunning stays true exactly while passes may still
		// run.
		Module1.dispatchRunning = false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureInitialized()
	{
		return true;
	}

	internal unsafe static com_ifc_struct* GetConnectionInterface(PROTABS.Verbindung* c)
	{
		// This slot at offset 32 is shared with AttachInterface and DetachInterface; zero means no
		// interface is attached.
		return (com_ifc_struct*)(*(int*)((IntPtr)c + 32));
	}

	internal unsafe static PROTABS._USS_CHANNEL_DATA* InitUssChannelData(PROTABS._USS_CHANNEL_DATA* c)
	{
		// Builds two 20-word pipes of 80 bytes each, back to back at offsets 420 and 500, each
		// with three 3-word slots. GetUssOutputPipe returns the pipe at 500.
		Module1.lpipe_init((uint*)((IntPtr)c + 420), 20);
		Module1.lpipe_init((uint*)((IntPtr)c + 500), 20);
		return c;
	}

	internal unsafe static void SetUssApplication(PROTABS.USSProtocolFabrik* c, PROTABS.IApplication* f)
	{
		*(int*)((IntPtr)c + 60) = (int)f;
	}

	internal unsafe static IPC.Pipe* InitPipe(IPC.Pipe* c)
	{
		// Uses the same 20-word layout as the USS pipes, three words per slot, which matches the
		// three-word messages of PipeReadChannel and PipeWriteChannel.
		Module1.lpipe_init((uint*)c, 20);
		return c;
	}

	internal unsafe static void* GetPipeMemory(IPC.Pipe* c)
	{
		return (void*)c;
	}

	internal unsafe static void SetVariantError(PROTABS.Variant* c, ushort errornum, sbyte* error)
	{
		// Works like the other overload but keeps the given error number at offset 8, which
		// VariantToInt and the other readers return for tag 1.
		Module1.SetVariantText(c, error);
		*(ushort*)((IntPtr)c + 8) = errornum;
		*(sbyte*)((IntPtr)c + 12) = 1;
	}

	internal unsafe static PROTABS.Variant* AssignVariantUnknown32(PROTABS.Variant* c, void* data)
	{
		// Tag 15 holds four bytes copied from data, which VariantToObject wraps in Unknown32Data.
		Module1.ClearVariant(c);
		Module1.InitVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 15;
		*(int*)c = *(int*)data;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UssTransferComplete(PROTABS.USSVerbindung* c)
	{
		// When the byte at offset 28 is set, the channel struct sits 56 bytes into the block
		// pointed to at offset 108, and the transfer is complete when its field at 352 is not
		// above the one at 356. Otherwise completion means the counter at offset 76 is a multiple
		// of 3, such as 0, 3 or 6.
		if (*(byte*)((IntPtr)c + 28) != 0)
		{
			uss_channel_struct* ptr = (uss_channel_struct*)(*(int*)((IntPtr)c + 108) + 56);
			uint num = (uint)(*(int*)((IntPtr)ptr + 352));
			uint num2 = (uint)(*(int*)((IntPtr)ptr + 356));
			int num3;
			if (num > num2)
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			return num3 != 0;
		}
		return *(int*)((IntPtr)c + 76) % 3 == 0;
	}

	internal unsafe static void ResetUssChannelState(PROTABS.USSVerbindung* c)
	{
		// Copies the 16-bit fields at 8 and 10 and the 32-bit field at 12 into offsets 16, 18 and
		// 20 of the same channel struct.
		uss_channel_struct* ptr = (uss_channel_struct*)(*(int*)((IntPtr)c + 108) + 56);
		*(ushort*)((IntPtr)ptr + 16) = *(ushort*)((IntPtr)ptr + 8);
		*(ushort*)((IntPtr)ptr + 18) = *(ushort*)((IntPtr)ptr + 10);
		*(int*)((IntPtr)ptr + 20) = *(int*)((IntPtr)ptr + 12);
	}

	internal unsafe static IPC.Pipe* GetUssOutputPipe(PROTABS.USSVerbindung* c)
	{
		// Points 500 bytes into the block referenced at offset 108, where InitUssChannelData
		// places its second pipe.
		return (IPC.Pipe*)(*(int*)((IntPtr)c + 108) + 500);
	}

	internal unsafe static void* AllocateBlock(int memsize)
	{
		// AllocateBlock and FreeBlock pair msvcrt malloc with free, so blocks from here must be
		// released through FreeBlock or another free import.
		return Module1.AllocateRaw((uint)memsize);
	}

	internal unsafe static void FreeBlock(void* ptr)
	{
		Module1.delete(ptr);
	}

	[SpecialName]
	internal unsafe static PROTABS.Variant* ConstructVariant(PROTABS.Variant* c, PROTABS.Variant* v)
	{
		*(sbyte*)((IntPtr)c + 12) = 0;
		*(sbyte*)((IntPtr)c + 16) = 0;
		*(int*)((IntPtr)c + 4) = 0;
		// The target's tag, inline byte and heap pointer are reset before the copy, so CopyVariant
		// sees an empty Variant and frees nothing stale.
		Module1.CopyVariant(c, v);
		return c;
	}

	/// <summary>
	/// Marks the Variant empty without releasing anything: tag 0, a zero first inline byte and no
	/// heap pointer. Use it on fresh memory or after ClearVariant, never on a Variant that still
	/// owns a buffer, because that buffer would be lost.
	/// </summary>
	internal unsafe static void InitVariant(PROTABS.Variant* c)
	{
		*(sbyte*)((IntPtr)c + 12) = 0;
		*(sbyte*)((IntPtr)c + 16) = 0;
		*(int*)((IntPtr)c + 4) = 0;
	}

	internal unsafe static void ClearVariant(PROTABS.Variant* c)
	{
		// An array Variant first clears each of its 40-byte elements recursively and then frees
		// the element block. Any other Variant with a heap pointer frees that buffer. The pointer
		// and tag are reset afterwards, while the value word at offset 0 is left as it was.
		uint data = (uint)(*(int*)((IntPtr)c + 4));
		if (data != 0u)
		{
			if ((sbyte)(*(int*)((IntPtr)c + 12)) == 16)
			{
				uint i = 0u;
				if (0u < (uint)(*(int*)c))
				{
					int offset = 0;
					do
					{
						Module1.ClearVariant((PROTABS.Variant*)(offset + *(int*)((IntPtr)c + 4)));
						i += 1u;
						offset += 40;
					}
					while (i < (uint)(*(int*)c));
				}
				Module1.delete((void*)(*(int*)((IntPtr)c + 4)));
			}
			else
			{
				Module1.delete((void*)data);
			}
		}
		*(int*)((IntPtr)c + 4) = 0;
		*(sbyte*)((IntPtr)c + 12) = 0;
	}

	internal unsafe static PROTABS.Variant* SetVariantArray(PROTABS.Variant* c, PROTABS.Variant* array, uint sizeofarray)
	{
		// Clears first, then allocates sizeofarray 40-byte elements and marks each one empty
		// before copying, so CopyVariant never frees uninitialised pointers. The count is stored
		// at offset 0. Example: 3 elements take 120 bytes, and the sources are read at offsets 0,
		// 40 and 80 of array.
		Module1.ClearVariant(c);
		*(sbyte*)((IntPtr)c + 12) = 16;
		*(int*)((IntPtr)c + 4) = (int)Module1.AllocateRaw(sizeofarray * 40u);
		if (0u < sizeofarray)
		{
			int offset = 0;
			uint left = sizeofarray;
			do
			{
				byte* element = (byte*)(*(int*)((IntPtr)c + 4) + offset);
				*(sbyte*)(element + 12) = 0;
				*(sbyte*)(element + 16) = 0;
				*(int*)(element + 4) = 0;
				offset += 40;
				left -= 1u;
			}
			while (left > 0u);
		}
		*(int*)c = (int)sizeofarray;
		PROTABS.Variant* target = (PROTABS.Variant*)(*(int*)((IntPtr)c + 4));
		if (0u < sizeofarray)
		{
			uint left = sizeofarray;
			do
			{
				Module1.CopyVariant(target, array);
				target = (PROTABS.Variant*)((IntPtr)target + 40);
				array = (PROTABS.Variant*)((IntPtr)array + 40);
				left -= 1u;
			}
			while (left > 0u);
		}
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VariantToBool(PROTABS.Variant* c)
	{
		// Tags 5, 6, 11 and 12 test the whole 32-bit value, tags 4, 7 and 8 test one byte, and
		// tags 9 and 10 test the 16-bit value. An error is true when its number is nonzero. Text,
		// binary, float and all other tags give false.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			return *(int*)c != 0;
		case 7:
		case 8:
			return *(byte*)c != 0;
		case 9:
		case 10:
			return *(short*)c != 0;
		case 1:
			return *(ushort*)((IntPtr)c + 8) != 0;
		case 4:
			return *(byte*)c != 0;
		default:
			return false;
		}
	}

	internal unsafe static int VariantToInt(PROTABS.Variant* c)
	{
		// Reads the value by tag: 32-bit tags as they are, byte tags zero-extended and 16-bit tags
		// sign-extended. An error gives its number, tag 4 gives 0 or 1, and a float is truncated
		// toward zero, so 2.9f gives 2 and -2.9f gives -2. Anything else gives 0.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		int result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = *(int*)c;
			break;
		case 7:
		case 8:
			result = (int)(*(byte*)c);
			break;
		case 9:
		case 10:
			result = (int)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (int)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (*(byte*)c == 0) ? 0 : 1;
			}
			else if (type == 13)
			{
				result = (int)((double)(*(float*)c));
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static uint VariantToUInt(PROTABS.Variant* c)
	{
		// Uses the same cases as VariantToInt. A 16-bit value is sign-extended before the unsigned
		// cast, so -1 stored with tag 9 gives 4294967295.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		uint result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (uint)(*(int*)c);
			break;
		case 7:
		case 8:
			result = (uint)(*(byte*)c);
			break;
		case 9:
		case 10:
			result = (uint)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (uint)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (*(byte*)c == 0) ? 0u : 1u;
			}
			else if (type == 13)
			{
				result = (uint)((double)(*(float*)c));
			}
			else
			{
				result = 0u;
			}
			break;
		}
		return result;
	}

	internal unsafe static sbyte VariantToChar(PROTABS.Variant* c)
	{
		// Narrows by truncation: a 32-bit 300 keeps its low byte and gives 44. Byte tags reread
		// the same byte as signed, so 200 gives -56.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		sbyte result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (sbyte)(*(int*)c);
			break;
		case 7:
		case 8:
			result = *(sbyte*)c;
			break;
		case 9:
		case 10:
			result = (sbyte)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (sbyte)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (sbyte)((*(byte*)c == 0) ? 0 : 1);
			}
			else if (type == 13)
			{
				result = (sbyte)((int)((double)(*(float*)c)));
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static sbyte VariantToSByte(PROTABS.Variant* c)
	{
		// Matches VariantToChar except that byte tags are read unsigned and then cast, which
		// yields the same bits.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		sbyte result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (sbyte)(*(int*)c);
			break;
		case 7:
		case 8:
			result = (sbyte)(*(byte*)c);
			break;
		case 9:
		case 10:
			result = (sbyte)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (sbyte)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (sbyte)((*(byte*)c == 0) ? 0 : 1);
			}
			else if (type == 13)
			{
				result = (sbyte)((int)((double)(*(float*)c)));
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static byte VariantToByte(PROTABS.Variant* c)
	{
		// Keeps the low 8 bits of wider values. A float is first truncated to an unsigned integer
		// and then masked, so 300.7f gives 300 and then 44.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		byte result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (byte)(*(int*)c);
			break;
		case 7:
		case 8:
			result = *(byte*)c;
			break;
		case 9:
		case 10:
			result = (byte)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (byte)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (byte)((*(byte*)c == 0) ? 0 : 1);
			}
			else if (type == 13)
			{
				result = (byte)((uint)((double)(*(float*)c)) & 255u);
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static ushort VariantToUShort(PROTABS.Variant* c)
	{
		// 16-bit tags are read unsigned here, so -2 stored with tag 9 gives 65534. Floats are
		// truncated and masked to 16 bits.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		ushort result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (ushort)(*(int*)c);
			break;
		case 7:
		case 8:
			result = *(byte*)c;
			break;
		case 9:
		case 10:
			result = *(ushort*)c;
			break;
		default:
			if (type == 1)
			{
				result = *(ushort*)((IntPtr)c + 8);
			}
			else if (type == 4)
			{
				result = (ushort)((*(byte*)c == 0) ? 0 : 1);
			}
			else if (type == 13)
			{
				result = (ushort)((uint)((double)(*(float*)c)) & 65535u);
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static uint VariantToULong(PROTABS.Variant* c)
	{
		// Performs the same conversions as VariantToUInt; VariantToObject uses this reader for tag
		// 12.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		uint result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (uint)(*(int*)c);
			break;
		case 7:
		case 8:
			result = (uint)(*(byte*)c);
			break;
		case 9:
		case 10:
			result = (uint)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (uint)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (*(byte*)c == 0) ? 0u : 1u;
			}
			else if (type == 13)
			{
				result = (uint)((double)(*(float*)c));
			}
			else
			{
				result = 0u;
			}
			break;
		}
		return result;
	}

	internal unsafe static short VariantToShort(PROTABS.Variant* c)
	{
		// Wider values keep their low 16 bits, so 70000 gives 4464, and byte tags are
		// zero-extended.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		short result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = (short)(*(int*)c);
			break;
		case 7:
		case 8:
			result = *(byte*)c;
			break;
		case 9:
		case 10:
			result = *(short*)c;
			break;
		default:
			if (type == 1)
			{
				result = (short)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (short)((*(byte*)c == 0) ? 0 : 1);
			}
			else if (type == 13)
			{
				result = (short)((int)((double)(*(float*)c)));
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static int VariantToLong(PROTABS.Variant* c)
	{
		// Performs the same conversions as VariantToInt; VariantToObject uses this reader for tag
		// 11.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		int result;
		switch (type)
		{
		case 5:
		case 6:
		case 11:
		case 12:
			result = *(int*)c;
			break;
		case 7:
		case 8:
			result = (int)(*(byte*)c);
			break;
		case 9:
		case 10:
			result = (int)(*(short*)c);
			break;
		default:
			if (type == 1)
			{
				result = (int)(*(ushort*)((IntPtr)c + 8));
			}
			else if (type == 4)
			{
				result = (*(byte*)c == 0) ? 0 : 1;
			}
			else if (type == 13)
			{
				result = (int)((double)(*(float*)c));
			}
			else
			{
				result = 0;
			}
			break;
		}
		return result;
	}

	internal unsafe static float VariantToFloat(PROTABS.Variant* c)
	{
		// Tag 13 returns the stored float unchanged. Integer tags convert their values, so a
		// 32-bit 16777217 rounds to 16777216f, and tag 4 gives 0 or 1.
		sbyte type = (sbyte)(*(int*)((IntPtr)c + 12));
		float result;
		if (type == 13)
		{
			result = *(float*)c;
		}
		else
		{
			switch (type)
			{
			case 5:
			case 6:
			case 11:
			case 12:
				result = (float)(*(int*)c);
				break;
			case 7:
			case 8:
				result = (float)(*(byte*)c);
				break;
			case 9:
			case 10:
				result = (float)(*(short*)c);
				break;
			default:
				if (type == 1)
				{
					result = (float)(*(ushort*)((IntPtr)c + 8));
				}
				else if (type == 4)
				{
					result = (*(byte*)c != 0) ? 1f : 0f;
				}
				else
				{
					result = 0f;
				}
				break;
			}
		}
		return result;
	}

	internal unsafe static void* VariantToPointer(PROTABS.Variant* c)
	{
		void* result;
		// Only tag 14 yields the stored 32-bit word as a pointer; every other tag gives null.
		if ((sbyte)(*(int*)((IntPtr)c + 12)) == 14)
		{
			result = (void*)(*(int*)c);
		}
		else
		{
			result = null;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultInvoke(PROTABS.Verbindung* c, sbyte* methodName, PROTABS.Variant* @params, int paramcount)
	{
		// The Default members provide the base behaviour a connection type gets when it supplies
		// nothing else: no method call, no data, no result, reads and writes of 0 bytes, and ready
		// but not open.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultPoll(PROTABS.Verbindung* c)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultGetResult(PROTABS.Verbindung* c, PROTABS.Variant* result)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultIsBusy(PROTABS.Verbindung* c)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultHasResult(PROTABS.Verbindung* c)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultReceiveCall(PROTABS.Verbindung* c, sbyte** methodName, PROTABS.Variant* variantarray, int maxvariants, int* resultVariants)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultSendResult(PROTABS.Verbindung* c, PROTABS.Variant* v)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultIsOpen(PROTABS.Verbindung* c)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultIsReady(PROTABS.Verbindung* c)
	{
		return true;
	}

	internal unsafe static int DefaultRead(PROTABS.Verbindung* c, byte* buf, int maxsize)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DefaultHasData(PROTABS.Verbindung* c)
	{
		return false;
	}

	internal unsafe static int DefaultWrite(PROTABS.Verbindung* c, byte* buf, int size)
	{
		return 0;
	}

	internal unsafe static std.map* GetConnectionParameters(PROTABS.Verbindung* c)
	{
		// The parameter map is embedded at offset 4 of the connection, so the returned pointer is
		// valid only as long as the connection is.
		return (std.map*)((IntPtr)c + 4);
	}

	internal unsafe static ushort NullReadChar(void* handle)
	{
		// These are the null device's character functions: reading gives 0, no byte is ever
		// available, every write reports 1 and the status byte is 255.
		return 0;
	}

	internal unsafe static byte NullByteAvailable(void* handle)
	{
		return 0;
	}

	internal unsafe static byte NullWriteChar(void* handle, ushort ch)
	{
		return 1;
	}

	internal unsafe static byte NullStatus(void* handle)
	{
		return byte.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NullConnectionIsReady(PROTABS.NullVerbindung* c)
	{
		return true;
	}

	internal unsafe static void* DefaultGetHandle(PROTABS.Verbindung* c)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AttachInterface(PROTABS.Verbindung* c, com_ifc_struct* interfaceptr)
	{
		// Attaches only when the slot at offset 32 is empty. In that case the interface goes into
		// the global list, which gives it a fresh id, and the slot records it. A second attach
		// returns false and leaves the list unchanged.
		bool result = *(int*)((IntPtr)c + 32) == 0;
		if (result)
		{
			Module1.com_ifc_insert(interfaceptr);
			*(int*)((IntPtr)c + 32) = (int)interfaceptr;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DetachInterface(PROTABS.Verbindung* c)
	{
		// Removes the attached interface from the global list, which zeroes its id, and empties
		// the slot. Returns false when nothing was attached.
		uint ifc = (uint)(*(int*)((IntPtr)c + 32));
		bool result;
		if (ifc == 0u)
		{
			result = false;
		}
		else
		{
			Module1.com_ifc_remove((com_ifc_struct*)ifc);
			*(int*)((IntPtr)c + 32) = 0;
			result = true;
		}
		return result;
	}

	internal unsafe static void DefaultUpdate(PROTABS.Verbindung* c)
	{
	}

	internal unsafe static IPC.Pipe* DefaultGetInputPipe(PROTABS.Verbindung* c)
	{
		return null;
	}

	internal unsafe static IPC.Pipe* DefaultGetOutputPipe(PROTABS.Verbindung* c)
	{
		return null;
	}

	/// <summary>
	/// Only sets the byte at offset 20 to 1; no handle or buffer is touched here.
	/// </summary>
	internal unsafe static void RequestClose(PROTABS.Verbindung* c)
	{
		*(sbyte*)((IntPtr)c + 20) = 1;
	}

	internal unsafe static void DestroySingleLock(PROTABS.SingleLock* c)
	{
		// Frees the block pointed to by the first word when that word is non-zero.
		uint handle = (uint)(*(int*)c);
		if (handle != 0u)
		{
			Module1.delete((void*)handle);
		}
	}

	internal unsafe static void DestroyNullConnection(PROTABS.NullVerbindung* c)
	{
		Module1.DestroyConnection((PROTABS.Verbindung*)c);
	}

	internal unsafe static ushort ReadSocketByte(void* handle)
	{
		// Reads one byte with a blocking Receive while the socket reports connected. The byte
		// comes back with bit 8 set, so 0x41 is returned as 0x141, and a received zero byte still
		// differs from the 0 returned when the socket is not connected.
		IntPtr value = new IntPtr(*(int*)((IntPtr)handle + 4));
		GCHandle gchandle = (GCHandle)value;
		bool connected = ((System.Net.Sockets.Socket)gchandle.Target).Connected;
		ushort result;
		if (connected)
		{
			byte[] array = new byte[1];
			IntPtr value2 = new IntPtr(*(int*)((IntPtr)handle + 4));
			GCHandle gchandle2 = (GCHandle)value2;
			((System.Net.Sockets.Socket)gchandle2.Target).Receive(array, 1, System.Net.Sockets.SocketFlags.None);
			result = (ushort)(array[0] | 256);
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static byte SocketStatus(void* handle)
	{
		return byte.MaxValue;
	}

	[SecuritySafeCritical]
	internal unsafe static System.Net.IPEndPoint GetEndPoint(EndPointHandle* c)
	{
		IntPtr value = new IntPtr(*(int*)c);
		GCHandle gchandle = (GCHandle)value;
		return (System.Net.IPEndPoint)gchandle.Target;
	}

	internal unsafe static IPC.Queue* InitQueue(IPC.Queue* c)
	{
		*(short*)((IntPtr)c + 16) = 1;
		*(int*)((IntPtr)c + 12) = 4096;
		IPC.Queue* ptr = (IPC.Queue*)((IntPtr)c + 20);
		*(int*)((IntPtr)c + 8) = (int)ptr;
		*(int*)((IntPtr)c + 4) = (int)ptr;
		*(int*)c = (int)ptr;
		return c;
	}
}
