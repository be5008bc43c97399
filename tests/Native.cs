using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native structs that the program which starts this library hands it, for the tests and the
/// example: made in the runtime stand-in's arena, as that program's are.
/// </summary>
internal static unsafe class Native
{
	public static byte* Zeroed(uint size)
	{
		byte* p = (byte*)Module1.@new(size);
		for (uint i = 0; i < size; i++)
			p[i] = 0;
		return p;
	}

	/// <summary>Makes the 28 bytes at p a string holding text.</summary>
	public static std.NativeStorage* Str(byte* p, string text)
	{
		std.NativeStorage* s = (std.NativeStorage*)p;
		*(uint*)(p + 24) = 15;
		IntPtr ansi = Marshal.StringToHGlobalAnsi(text);
		Module1.StringAssign(s, (sbyte*)ansi, (uint)text.Length);
		Marshal.FreeHGlobal(ansi);
		return s;
	}

	public static std.NativeStorage* Str(string text)
	{
		return Str(Zeroed(28), text);
	}

	public static string Text(void* s)
	{
		return new string(Module1.NativeStorage_CStr((std.NativeStorage*)s));
	}

	public static sbyte* CharPtr(string text)
	{
		return Module1.NativeStorage_CStr(Str(text));
	}

	/// <summary>A debug entity of level 1, named "test".</summary>
	public static s_DebugEntity* Debug()
	{
		byte* p = Zeroed(64);
		*(int*)p = 1;
		Module1.CopyManagedStringToBuffer("test", (sbyte*)(p + 12), 52);
		return (s_DebugEntity*)p;
	}

	/// <summary>A binding proxy with the given soap context and endpoint.</summary>
	public static T* Binding<T>(uint soap, string endpoint) where T : unmanaged
	{
		byte* p = Zeroed(12);
		*(uint*)(p + 4) = soap;
		*(int*)(p + 8) = (int)CharPtr(endpoint);
		return (T*)p;
	}

	/// <summary>An eventer that pulls up to 10 messages from the address, with an empty result.</summary>
	public static OnvifEventer* Eventer(string address)
	{
		byte* p = Zeroed(88);
		*(int*)p = (int)GCHandle.ToIntPtr(GCHandle.Alloc(address));
		*(int*)(p + 4) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(""));
		*(int*)(p + 8) = 10;
		*(int*)(p + 12) = 10;
		*(int*)(p + 16) = (int)Debug();
		*(int*)(p + 20) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return (OnvifEventer*)p;
	}

	public static PullMessagesResponseData Result(OnvifEventer* eventer)
	{
		return (PullMessagesResponseData)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)eventer + 20))).Target;
	}
}
