using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


namespace std
{
	/// <summary>
	/// Size 28 matches the 28-byte steps the slot helpers use. Copy and destroy are delegated to
	/// aro and arp.
	/// </summary>
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct NativeStorage
	{
		[SpecialName]
		public static unsafe void CopyNativeStorage(NativeStorage* h, NativeStorage* r)
		{
			Module1.aro(h, r);
		}

		[SpecialName]
		public static unsafe void DestroyNativeStorage(NativeStorage* h)
		{
			Module1.arp(h);
		}
	}

	/// <summary>
	/// The assignment methods of this struct and those following have empty bodies, so calling them
	/// leaves the target unchanged.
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
}
