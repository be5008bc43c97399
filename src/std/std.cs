/*
 * Declares the managed shapes of native types so that pointers to them can be passed around and
 * offsets taken from them. Most have no fields and only a fixed size. NativeStorage is the only
 * type whose hooks do work, by calling into Module1; the other assign hooks are empty. The sizes
 * fall into groups: 24-byte containers, 8-byte ranges, 4-byte single-pointer holders, and types
 * with no stated size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


namespace std
{
	/// <summary>
	/// Size 28 matches the 28-byte steps the slot helpers use. Copy and destroy are delegated to
	/// NativeStorage_CopyConstruct and NativeStorage_Destroy.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct NativeStorage
	{
		/// <summary>
		/// Builds h as a copy of r. The slot helpers in Module1 use NativeStorage_Assign instead.
		/// </summary>
		[SpecialName]
		public static unsafe void CopyNativeStorage(NativeStorage* h, NativeStorage* r)
		{
			Module1.NativeStorage_CopyConstruct(h, r);
		}

		/// <summary>
		/// ReleasePtzSpaces and DestroyPtzSpaceRange call the same NativeStorage_Destroy for each
		/// element.
		/// </summary>
		[SpecialName]
		public static unsafe void DestroyNativeStorage(NativeStorage* h)
		{
			Module1.NativeStorage_Destroy(h);
		}
	}

	/// <summary>
	/// Has no fields and an empty assign hook, so copying one needs no work.
	/// </summary>
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeFrame
	{
		[SpecialName]
		public static unsafe void AssignNativeFrame(NativeFrame* h, NativeFrame* r)
		{
		}
	}

	/// <summary>
	/// Like NativeFrame, it has no fields and an empty assign hook.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeSlot
	{
		[SpecialName]
		public static unsafe void AssignNativeSlot(NativeSlot* h, NativeSlot* r)
		{
		}
	}

	/// <summary>
	/// Like NativeFrame, it has no fields and an empty assign hook.
	/// </summary>
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeToken
	{
		[SpecialName]
		public static unsafe void AssignNativeToken(NativeToken* h, NativeToken* r)
		{
		}
	}

	/// <summary>
	/// Like NativeFrame, it has no fields and an empty assign hook.
	/// </summary>
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeNode
	{
		[SpecialName]
		public static unsafe void AssignNativeNode(NativeNode* h, NativeNode* r)
		{
		}
	}

	/// <summary>
	/// Passed to AllocateServiceParamBlock from vector +8. It has no fields and an empty assign
	/// hook.
	/// </summary>
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeAllocator
	{
		[SpecialName]
		public static unsafe void AssignNativeAllocator(NativeAllocator* h, NativeAllocator* r)
		{
		}
	}

	/// <summary>
	/// Passed to AllocatePtzSpaceBlock from vector +8. It has no fields and an empty assign hook.
	/// </summary>
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct NativeBlock
	{
		[SpecialName]
		public static unsafe void AssignNativeBlock(NativeBlock* h, NativeBlock* r)
		{
		}
	}

	/// <summary>
	/// Containers: proxy +0, allocator +8, begin +12, end +16, capacity end +20.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cu
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ee
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cq
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ResolutionVector
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct CharPtrVector
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ew
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct co
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct cr
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct StringVector
	{
	}

	/// <summary>
	/// Read by AllocatePtzSpaces, ReleasePtzSpaces and the PTZ range builders, with 104-byte
	/// elements between begin and end.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct PtzSpaceVector
	{
	}

	/// <summary>
	/// The service parameter counterpart, with 56-byte elements between begin and end.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ServiceParamVector
	{
	}

	/// <summary>
	/// Iterators and ranges: proxy +0, element +4.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ResolutionRange
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dz
	{
	}

	/// <summary>
	/// AreKeyPairsEqual reads its container at +0 and its element at +4.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeKeyPair
	{
	}

	/// <summary>
	/// Filled by MakePtzSpaceRange and MakePtzSpaceRangeReversed, and read by ArePtzRangesEqual.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PtzSpaceRange
	{
	}

	/// <summary>
	/// Filled by the two service parameter range builders in Module1.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ServiceParamRange
	{
	}

	/// <summary>
	/// Proxies and buffers: one pointer.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct _Aux_cont
	{
	}

	/// <summary>
	/// FreePlainBuffer deletes the pointer it holds.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct PlainBuffer
	{
	}

	/// <summary>
	/// FreeTaggedBuffer deletes its pointer the same way.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct TaggedBuffer
	{
	}

	/// <summary>
	/// Allocators, the element they hand out, and the iterator tags: empty.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct cs
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct cm
	{
	}

	/// <summary>
	/// An allocator shape with no fields and no hooks.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct ResolutionAllocator
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct CapabilityAllocator
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct cn
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct ey
	{
	}

	/// <summary>
	/// Tag types carry no data. They only fill parameter slots in the slot and comparison helpers,
	/// which never read them.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct random_access_iterator_tag
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct _Nonscalar_ptr_iterator_tag
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct _Range_checked_iterator_tag
	{
	}

	/// <summary>
	/// Taken by ArePtzSpacesEqual alongside _Range_checked_iterator_tag.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct forward_iterator_tag
	{
	}

	/// <summary>
	/// Taken by MoveDualSlotsBackward.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct _Swap_move_tag
	{
	}

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct ex
	{
		[MiscellaneousBits(64)]
		[DebugInfoInPDB]
		[NativeCppClass]
		internal struct _Node
		{
		}
	}
}
