// Stand-in for the C++ runtime and standard library that the original 32-bit C++/CLI build linked in:
// operator new and delete, the CRT's _invalid_parameter_noinfo, strncpy_s and _time64, the MSVC
// std::string of 28 bytes and the vector internals that the library calls. Not the project's own
// code. The library keeps pointers in 4-byte ints, so all native memory comes from one arena that
// is mapped below 2 GiB.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

partial class Module1
{
	const uint ArenaSize = 256u << 20;

	[DllImport("libc")]
	static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	static readonly unsafe byte* Arena = MapArena();
	static uint arenaTop;
	// Freed blocks by their size, handed out again before the arena grows.
	static readonly Dictionary<uint, Stack<IntPtr>> arenaFree = new Dictionary<uint, Stack<IntPtr>>();

	static unsafe byte* MapArena()
	{
		// PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS, at a low hint address.
		long at = (long)mmap(new IntPtr(0x10000000), new UIntPtr(ArenaSize), 3, 0x22, -1, IntPtr.Zero);
		if (at == -1 || at + ArenaSize > int.MaxValue)
			throw new OutOfMemoryException("no native arena below 2 GiB");
		return (byte*)at;
	}

	/// <summary>
	/// Each block has an 8-byte header with its size, so the doubles in it stay aligned.
	/// </summary>
	internal static unsafe void* @new(uint size)
	{
		uint need = (uint)Math.Max(8ul, ((ulong)size + 7ul) & ~7ul);
		lock (arenaFree)
		{
			Stack<IntPtr> free;
			if (arenaFree.TryGetValue(need, out free) && free.Count > 0)
				return (void*)free.Pop();
			if ((ulong)arenaTop + need + 8ul > ArenaSize)
				throw new OutOfMemoryException();
			byte* block = Arena + arenaTop;
			arenaTop += need + 8u;
			*(uint*)block = need;
			return block + 8;
		}
	}

	internal static unsafe void delete(void* p)
	{
		if (p == null)
			return;
		uint size = *(uint*)((byte*)p - 8);
		lock (arenaFree)
		{
			Stack<IntPtr> free;
			if (!arenaFree.TryGetValue(size, out free))
				arenaFree[size] = free = new Stack<IntPtr>();
			free.Push((IntPtr)p);
		}
	}

	internal static unsafe void delete(void* p, void* place)
	{
		delete(p);
	}

	internal static void _invalid_parameter_noinfo()
	{
		throw new ArgumentException("invalid parameter");
	}

	/// <summary>
	/// The CRT's rule: a copy that does not fit leaves an empty string and returns ERANGE.
	/// </summary>
	internal static unsafe int strncpy_s(sbyte* dest, uint destSize, sbyte* src, uint count)
	{
		if (dest == null || destSize == 0u)
			return 22;
		*dest = 0;
		if (src == null)
			return 22;
		uint length = 0u;
		while (length < count && src[length] != 0)
			length++;
		if (length >= destSize)
			return 34;
		for (uint i = 0u; i < length; i++)
			dest[i] = src[i];
		dest[length] = 0;
		return 0;
	}

	internal static unsafe long _time64(long* t)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (t != null)
			*t = now;
		return now;
	}

	// std::string: proxy +0, a 16-byte inline buffer or the heap pointer +4, size +20, capacity +24;
	// inline while the capacity is 15.

	internal static unsafe sbyte* NativeStorage_CStr(std.NativeStorage* h)
	{
		byte* p = (byte*)h;
		return *(uint*)(p + 24) > 15u ? (sbyte*)*(int*)(p + 4) : (sbyte*)(p + 4);
	}

	/// <summary>
	/// Sets h, which must hold a string already, to the given characters, which must lie outside h.
	/// </summary>
	internal static unsafe void StringAssign(std.NativeStorage* h, sbyte* text, uint length)
	{
		byte* p = (byte*)h;
		NativeStorage_Destroy(h);
		sbyte* buffer = (sbyte*)p + 4;
		if (length > 15u)
		{
			buffer = (sbyte*)@new(length + 1u);
			*(int*)(p + 4) = (int)buffer;
		}
		Buffer.MemoryCopy(text, buffer, length, length);
		buffer[length] = 0;
		*(uint*)(p + 20) = length;
		*(uint*)(p + 24) = Math.Max(15u, length);
	}

	internal static unsafe void NativeStorage_CopyConstruct(std.NativeStorage* h, std.NativeStorage* r)
	{
		*(int*)h = 0;
		*(uint*)((byte*)h + 24) = 15u;
		StringAssign(h, NativeStorage_CStr(r), *(uint*)((byte*)r + 20));
	}

	internal static unsafe std.NativeStorage* NativeStorage_Assign(std.NativeStorage* h, std.NativeStorage* r)
	{
		if (h != r)
			StringAssign(h, NativeStorage_CStr(r), *(uint*)((byte*)r + 20));
		return h;
	}

	internal static unsafe void NativeStorage_Destroy(std.NativeStorage* h)
	{
		byte* p = (byte*)h;
		if (*(uint*)(p + 24) > 15u)
			delete((void*)*(int*)(p + 4));
		*(p + 4) = 0;
		*(uint*)(p + 20) = 0u;
		*(uint*)(p + 24) = 15u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NativeStorage_Equals(std.NativeStorage* a, std.NativeStorage* b)
	{
		uint length = *(uint*)((byte*)a + 20);
		if (length != *(uint*)((byte*)b + 20))
			return false;
		sbyte* x = NativeStorage_CStr(a);
		sbyte* y = NativeStorage_CStr(b);
		for (uint i = 0u; i < length; i++)
			if (x[i] != y[i])
				return false;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NativeStorage_NotEquals(std.NativeStorage* a, std.NativeStorage* b)
	{
		return !NativeStorage_Equals(a, b);
	}

	/// <summary>
	/// Swaps everything but the proxies.
	/// </summary>
	internal static unsafe void NativeStorage_Swap(std.NativeStorage* a, std.NativeStorage* b)
	{
		byte* copy = stackalloc byte[24];
		Buffer.MemoryCopy((byte*)a + 4, copy, 24, 24);
		Buffer.MemoryCopy((byte*)b + 4, (byte*)a + 4, 24, 24);
		Buffer.MemoryCopy(copy, (byte*)b + 4, 24, 24);
	}

	internal static unsafe OnvifServiceParam* AllocateServiceParamBlock(std.NativeAllocator* h, uint count)
	{
		return (OnvifServiceParam*)@new(count * 56u);
	}

	internal static unsafe PtzConfigSpaceInfo* AllocatePtzSpaceBlock(std.NativeBlock* h, uint count)
	{
		return (PtzConfigSpaceInfo*)@new(count * 104u);
	}

	internal static unsafe void DestroyServiceParamRange(std.ServiceParamVector* h, OnvifServiceParam* first, OnvifServiceParam* last)
	{
		for (byte* v = (byte*)first; v != (byte*)last; v += 56)
		{
			NativeStorage_Destroy((std.NativeStorage*)v);
			NativeStorage_Destroy((std.NativeStorage*)(v + 28));
		}
	}

	internal static void ThrowServiceParamsTooLong()
	{
		throw new InvalidOperationException("vector<T> too long");
	}

	internal static void ThrowPtzSpacesTooLong()
	{
		throw new InvalidOperationException("vector<T> too long");
	}
}
