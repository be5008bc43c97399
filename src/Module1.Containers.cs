/*
 * Works on native structures through raw byte offsets, with pointers stored as 32-bit ints. It
 * holds a part-by-part comparison of site configs, small XML and range builders, and storage
 * routines for two native vectors: one of 56-byte service parameters and one of 104-byte PTZ
 * spaces. Both vectors keep begin at +12, end at +16 and capacity end at +20. Allocate zeroes
 * those three and points them at a new block; Release destroys the elements in [begin, end), frees
 * the block and zeroes them again. The slot routines fill, copy, move and swap the two 28-byte
 * NativeStorage halves of each service parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using OnvifLib.Imaging;

internal partial class Module1
{
	/// <summary>
	/// Returns false at the first part that differs. The leading byte, the ints at 316, 320 and
	/// 172, the byte at 312, the device info at 4 and the storage at 144 must all match before the
	/// looser checks below run.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreSiteConfigsEqual(OnvifSiteConfig* h, OnvifSiteConfig* pCfg)
	{
		byte* left = (byte*)h;
		byte* right = (byte*)pCfg;
		if (!(*left == *right &&
			*(int*)(left + 316) == *(int*)(right + 316) &&
			*(int*)(left + 320) == *(int*)(right + 320) &&
			Module1.OnvifDeviceInfo_IsEqual((OnvifDeviceInfo*)(left + 4), (OnvifDeviceInfo*)(right + 4)) &&
			Module1.NativeStorage_Equals((std.NativeStorage*)(left + 144), (std.NativeStorage*)(right + 144)) &&
			*(int*)(left + 172) == *(int*)(right + 172) &&
			*(left + 312) == *(right + 312)))
		{
			return false;
		}
		// The int at 176 may differ by one either way: 10 against 11 still passes, while 10
		// against 12 does not.
		int delta = *(int*)(left + 176) - *(int*)(right + 176);
		if (delta > 1 || delta < -1)
		{
			return false;
		}
		int leftBegin = *(int*)(left + 180 + 12);
		int leftEnd = *(int*)(left + 180 + 16);
		int rightBegin = *(int*)(right + 180 + 12);
		int rightEnd = *(int*)(right + 180 + 16);
		// Counts come from the vector at 180, whose begin and end sit at its own +12 and +16. A
		// 112-byte span holds 2 elements.
		if ((leftEnd - leftBegin) / 56 != (rightEnd - rightBegin) / 56)
		{
			return false;
		}
		uint leftCount = (uint)((leftEnd - leftBegin) / 56);
		uint rightCount = (uint)((rightEnd - rightBegin) / 56);
		// Each element is two 28-byte halves, compared in order. If NativeStorage_NotEquals returns
		// true, the whole comparison returns false.
		for (uint index = 0U; index < leftCount; index++)
		{
			// Each element is 56 bytes, so element 2 starts 112 bytes past begin.
			int offset = (int)index * 56;
			if (index >= rightCount)
			{
				Module1._invalid_parameter_noinfo();
			}
			if (Module1.NativeStorage_NotEquals((std.NativeStorage*)(leftBegin + offset), (std.NativeStorage*)(rightBegin + offset)))
			{
				return false;
			}
			if (index >= rightCount)
			{
				Module1._invalid_parameter_noinfo();
			}
			if (Module1.NativeStorage_NotEquals((std.NativeStorage*)(leftBegin + offset + 28), (std.NativeStorage*)(rightBegin + offset + 28)))
			{
				return false;
			}
		}
		// The imaging option spaces at 216 and the PTZ space vectors at 288 must also match.
		if (!(Module1.ImagingOptionSpace_Equals((ImagingOptionSpace*)(left + 216), (ImagingOptionSpace*)(right + 216)) &&
			Module1.ArePtzSpaceVectorsEqual((std.PtzSpaceVector*)(left + 288), (std.PtzSpaceVector*)(right + 288))))
		{
			return false;
		}
		// Two zeros count as equal and exactly one zero as unequal. Only when both are set does
		// AreVideoStreamCfgsEqual decide.
		uint leftFirst = (uint)*(int*)(left + 204);
		uint rightFirst = (uint)*(int*)(right + 204);
		if ((leftFirst != 0U || rightFirst != 0U) && (leftFirst == 0U || rightFirst == 0U || !Module1.AreVideoStreamCfgsEqual(leftFirst, rightFirst)))
		{
			return false;
		}
		// The value at 208 follows the same rule, compared by AreImagingSettingsEqual.
		uint leftSecond = (uint)*(int*)(left + 208);
		uint rightSecond = (uint)*(int*)(right + 208);
		if (leftSecond == 0U && rightSecond == 0U)
		{
			return true;
		}
		return leftSecond != 0U && rightSecond != 0U && Module1.AreImagingSettingsEqual(leftSecond, rightSecond);
	}


	/// <summary>
	/// With a null parent the element becomes the document's root, and XmlDocument throws if the
	/// document already has a root element.
	/// </summary>
	internal static XmlElement BuildXmlElem(string name, XmlDocument doc, XmlElement parent)
	{
		XmlElement xmlElement = doc.CreateElement(name);
		if (parent != null)
		{
			parent.AppendChild(xmlElement);
		}
		else
		{
			doc.AppendChild(xmlElement);
		}
		return xmlElement;
	}

	
	/// <summary>
	/// A missing or unparsable min or max stays 0, because TryParse writes 0 on failure; the flag
	/// byte is set to 1 either way. The node must be an XmlElement, because the as cast otherwise
	/// gives null and GetAttribute then throws.
	/// </summary>
	internal static unsafe DoubleRange* GetDoubleRangeFromNode(DoubleRange* h, XmlNode node)
	{
		double min = 0.0;
		double max = 0.0;
		XmlElement xmlElement = node as XmlElement;

		double.TryParse(xmlElement.GetAttribute("min"), out min);
		double.TryParse(xmlElement.GetAttribute("max"), out max);
		byte* ptr = (byte*)h;
		*ptr = 1;
		*(double*)(ptr + 8) = min;
		*(double*)(ptr + 16) = max;

		return h;
	}


	/// <summary>
	/// Only the NativeStorage at the start of the element is destroyed.
	/// </summary>
	internal static unsafe void DestroyPtzSpace(PtzConfigSpaceInfo* h)
	{
		Module1.NativeStorage_Destroy((std.NativeStorage*)h);

	}
	/// <summary>
	/// Always returns uint.MaxValue, whatever DeleteSiteReceiver does.
	/// </summary>
	internal static unsafe uint ReleaseSiteReceiver(void* pReceiver)
	{
		Module1.DeleteSiteReceiver((OnvifSiteConfigReceiver*)pReceiver);
		return uint.MaxValue;
	}
	/// <summary>
	/// Writes the vector's proxy from +0 and its begin pointer into r, after checking that begin
	/// does not lie past end.
	/// </summary>
	internal static unsafe std.ServiceParamRange* MakeServiceParamRange(std.ServiceParamVector* h, std.ServiceParamRange* r)
	{
		OnvifServiceParam* begin = (OnvifServiceParam*)*(int*)((byte*)h + 12);
		*(int*)r = 0;
		if ((uint)begin > (uint)*(int*)((byte*)h + 16))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)r = *(int*)h;
		*(int*)((byte*)r + 4) = (int)begin;
		return r;
	}
	/// <summary>
	/// Same as MakeServiceParamRange, except that r gets the end pointer.
	/// </summary>
	internal static unsafe std.ServiceParamRange* MakeServiceParamRangeReversed(std.ServiceParamVector* h, std.ServiceParamRange* r)
	{
		OnvifServiceParam* end = (OnvifServiceParam*)*(int*)((byte*)h + 16);
		*(int*)r = 0;
		if ((uint)*(int*)((byte*)h + 12) > (uint)end)
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)r = *(int*)h;
		*(int*)((byte*)r + 4) = (int)end;
		return r;
	}
	/// <summary>
	/// Repeats the two service parameter builders for the PTZ space vector.
	/// </summary>
	internal static unsafe std.PtzSpaceRange* MakePtzSpaceRange(std.PtzSpaceVector* h, std.PtzSpaceRange* r)
	{
		PtzConfigSpaceInfo* begin = (PtzConfigSpaceInfo*)*(int*)((byte*)h + 12);
		*(int*)r = 0;
		if ((uint)begin > (uint)*(int*)((byte*)h + 16))
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)r = *(int*)h;
		*(int*)((byte*)r + 4) = (int)begin;
		return r;
	}
	internal static unsafe std.PtzSpaceRange* MakePtzSpaceRangeReversed(std.PtzSpaceVector* h, std.PtzSpaceRange* r)
	{
		PtzConfigSpaceInfo* end = (PtzConfigSpaceInfo*)*(int*)((byte*)h + 16);
		*(int*)r = 0;
		if ((uint)*(int*)((byte*)h + 12) > (uint)end)
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)r = *(int*)h;
		*(int*)((byte*)r + 4) = (int)end;
		return r;
	}
	/// <summary>
	/// Both sides must refer to the same nonzero container at +0; otherwise
	/// _invalid_parameter_noinfo is called before the element pointers at +4 are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreKeyPairsEqual(std.NativeKeyPair* h, std.NativeKeyPair* _Right)
	{
		uint container = (uint)*(int*)h;
		if (container == 0U || container != (uint)*(int*)_Right)
		{
			Module1._invalid_parameter_noinfo();
		}
		return *(int*)((byte*)h + 4) != *(int*)((byte*)_Right + 4);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArePtzRangesEqual(std.PtzSpaceRange* h, std.PtzSpaceRange* _Right)
	{
		uint container = (uint)*(int*)h;
		if (container == 0U || container != (uint)*(int*)_Right)
		{
			Module1._invalid_parameter_noinfo();
		}
		return *(int*)((byte*)h + 4) != *(int*)((byte*)_Right + 4);
	}


	/// <summary>
	/// Frees the pointer held in the first four bytes. The field itself is left as it was.
	/// </summary>
	internal static unsafe void FreePlainBuffer(std.PlainBuffer* h)
	{
		Module1.delete((void*)*(int*)h);
	}
	internal static unsafe void FreeTaggedBuffer(std.TaggedBuffer* h)
	{
		Module1.delete((void*)*(int*)h);
	}

	/// <summary>
	/// A capacity of 0 returns false with all three pointers zero, and a capacity above the limit
	/// calls ThrowServiceParamsTooLong. Otherwise begin and end both start at the new block, so the
	/// vector is empty, and capacity end lies 56 bytes per slot further on: capacity 3 puts it at
	/// block + 168.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateServiceParams(std.ServiceParamVector* h, uint _Capacity)
	{
		byte* ptr = (byte*)h;
		*(int*)(ptr + 12) = 0;
		*(int*)(ptr + 16) = 0;
		*(int*)(ptr + 20) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		if (76695844U < _Capacity)
		{
			Module1.ThrowServiceParamsTooLong();
		}
		OnvifServiceParam* block = Module1.AllocateServiceParamBlock((std.NativeAllocator*)(ptr + 8), _Capacity);
		*(int*)(ptr + 12) = (int)block;
		*(int*)(ptr + 16) = (int)block;
		*(int*)(ptr + 20) = (int)_Capacity * 56 + (int)block;
		return true;
	}

	/// <summary>
	/// Elements in [begin, end) go through DestroyServiceParamRange before the block is freed.
	/// Zeroing all three pointers afterwards makes a second call do nothing.
	/// </summary>
	internal static unsafe void ReleaseServiceParams(std.ServiceParamVector* h)
	{
		byte* ptr = (byte*)h;
		OnvifServiceParam* first = (OnvifServiceParam*)*(int*)(ptr + 12);
		if (first != null)
		{
			Module1.DestroyServiceParamRange(h, first, (OnvifServiceParam*)*(int*)(ptr + 16));
			Module1.delete((void*)*(int*)(ptr + 12));
		}
		*(int*)(ptr + 12) = 0;
		*(int*)(ptr + 16) = 0;
		*(int*)(ptr + 20) = 0;
	}
	/// <summary>
	/// Follows the same steps as AllocateServiceParams with 104-byte slots, so capacity 2 puts
	/// capacity end at block + 208.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocatePtzSpaces(std.PtzSpaceVector* h, uint _Capacity)
	{
		byte* ptr = (byte*)h;
		*(int*)(ptr + 12) = 0;
		*(int*)(ptr + 16) = 0;
		*(int*)(ptr + 20) = 0;
		if (_Capacity == 0U)
		{
			return false;
		}
		if (41297762U < _Capacity)
		{
			Module1.ThrowPtzSpacesTooLong();
		}
		PtzConfigSpaceInfo* block = Module1.AllocatePtzSpaceBlock((std.NativeBlock*)(ptr + 8), _Capacity);
		*(int*)(ptr + 12) = (int)block;
		*(int*)(ptr + 16) = (int)block;
		*(int*)(ptr + 20) = (int)_Capacity * 104 + (int)block;
		return true;
	}
	internal static unsafe void ReleasePtzSpaces(std.PtzSpaceVector* h)
	{
		PtzConfigSpaceInfo* first = (PtzConfigSpaceInfo*)*(int*)((byte*)h + 12);
		if (first != null)
		{
			byte* last = (byte*)*(int*)((byte*)h + 16);
			// Each 104-byte element is released through NativeStorage_Destroy before the block itself is freed.
			for (byte* v = (byte*)first; v != last; v += 104)
			{
				Module1.NativeStorage_Destroy((std.NativeStorage*)v);
			}
			Module1.delete((void*)*(int*)((byte*)h + 12));
		}
		*(int*)((byte*)h + 12) = 0;
		*(int*)((byte*)h + 16) = 0;
		*(int*)((byte*)h + 20) = 0;
	}
	/// <summary>
	/// An empty range does nothing. Otherwise each 104-byte element up to _Last is destroyed, so
	/// the span must hold a whole number of elements.
	/// </summary>
	internal static unsafe void DestroyPtzSpaceRange(std.PtzSpaceVector* h, PtzConfigSpaceInfo* _First, PtzConfigSpaceInfo* _Last)
	{
		byte* v = (byte*)_First;
		if (_First != _Last)
		{
			do
			{
				Module1.NativeStorage_Destroy((std.NativeStorage*)v);
				v += 104;
			}
			while (v != (byte*)_Last);
		}
	}
	/// <summary>
	/// The element count is ignored, and the block is freed as one allocation.
	/// </summary>
	internal static unsafe void FreePtzSpaceBlock(std.NativeBlock* h, PtzConfigSpaceInfo* _Ptr, uint __unnamed001)
	{
		Module1.delete((void*)_Ptr);
	}
	/// <summary>
	/// The second range has no end, so it must hold at least as many 104-byte elements as the
	/// first. Each element compares its part at 0 by NativeStorage_Equals and its part at 32 by
	/// PtzSpace_Equals. An empty first range counts as equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArePtzSpacesEqual(PtzConfigSpaceInfo* _First1, PtzConfigSpaceInfo* _Last1, PtzConfigSpaceInfo* _First2, std.forward_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
	{
		if (_First1 != _Last1)
		{
			byte* first1 = (byte*)_First1;
			byte* first2 = (byte*)_First2;
			byte* space1 = first1 + 32;
			byte* space2 = first2 + 32;
			do
			{
				if (!(Module1.NativeStorage_Equals((std.NativeStorage*)first1, (std.NativeStorage*)first2) && Module1.PtzSpace_Equals((PtzSpace*)space1, (PtzSpace*)space2)))
				{
					return false;
				}
				first1 += 104;
				space1 += 104;
				first2 += 104;
				space2 += 104;
			}
			while (first1 != (byte*)_Last1);
		}
		return true;
	}
	/// <summary>
	/// Assigns both 28-byte halves of _Val into every 56-byte slot of [_First, _Last). The loop
	/// stops only when it lands exactly on _Last.
	/// </summary>
	internal static unsafe void FillDualSlots(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Val)
	{
		byte* slot = (byte*)_First;
		if (_First != _Last)
		{
			std.NativeStorage* secondVal = (std.NativeStorage*)((byte*)_Val + 28);
			do
			{
				Module1.NativeStorage_Assign((std.NativeStorage*)slot, (std.NativeStorage*)_Val);
				Module1.NativeStorage_Assign((std.NativeStorage*)(slot + 28), secondVal);
				slot += 56;
			}
			while (slot != (byte*)_Last);
		}
	}
	/// <summary>
	/// Copies forward using one constant byte offset from source to destination, and returns the
	/// end of the written range: 3 elements span 168 bytes, so the result is _Dest + 168.
	/// </summary>
	internal static unsafe OnvifServiceParam* CopyDualSlots(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Dest, std.random_access_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
	{
		OnvifServiceParam* result = (OnvifServiceParam*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 56 * 56);
		byte* v = (byte*)_First;
		if (_First != _Last)
		{
			long offset = (byte*)_Dest - (byte*)_First;
			do
			{
				Module1.NativeStorage_Assign((std.NativeStorage*)(v + offset), (std.NativeStorage*)v);
				byte* second = v + 28;
				Module1.NativeStorage_Assign((std.NativeStorage*)(second + offset), (std.NativeStorage*)second);
				v += 56;
			}
			while (v != (byte*)_Last);
		}
		return result;
	}
	/// <summary>
	/// Walks from _Last down to _First and swaps each slot with the one at the same offset from
	/// _Dest instead of assigning it, skipping any slot that would swap with itself. Going from the
	/// end means that, when the destination lies above the source, each source slot is reached
	/// before anything is swapped into it. The result is _Dest minus the range's byte length.
	/// </summary>
	internal static unsafe OnvifServiceParam* MoveDualSlotsBackward(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Dest, std.random_access_iterator_tag __unnamed003, std._Swap_move_tag _Move_cat, std._Range_checked_iterator_tag __unnamed005)
	{
		OnvifServiceParam* result = (OnvifServiceParam*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 56 * 56);
		byte* v = (byte*)_Last;
		if (_First != _Last)
		{
			long offset = (byte*)_Dest - (byte*)_Last;
			do
			{
				v -= 56;
				byte* dest = v + offset;
				if (dest != v)
				{
					Module1.NativeStorage_Swap((std.NativeStorage*)dest, (std.NativeStorage*)v);
					byte* second = v + 28;
					Module1.NativeStorage_Swap((std.NativeStorage*)(second + offset), (std.NativeStorage*)second);
				}
			}
			while (v != (byte*)_First);
		}
		return result;
	}
	/// <summary>
	/// A slot is never swapped with itself; otherwise both of its halves are exchanged in turn.
	/// </summary>
	internal static unsafe void SwapDualSlots(OnvifServiceParam* _Left, OnvifServiceParam* _Right)
	{
		if (_Left != _Right)
		{
			Module1.NativeStorage_Swap((std.NativeStorage*)_Left, (std.NativeStorage*)_Right);
			Module1.NativeStorage_Swap((std.NativeStorage*)((byte*)_Left + 28), (std.NativeStorage*)((byte*)_Right + 28));
		}
	}

	/// <summary>
	/// The ANSI copy is freed whenever one was made. strncpy_s copies at most nStrBufSize - 1
	/// characters, so a longer string is cut to fit with its terminator.
	/// </summary>
	internal static unsafe void CopyManagedStringToBuffer(string managedStr, sbyte* aszStrBuf, int nStrBufSize)
	{
		IntPtr ansiStr = Marshal.StringToHGlobalAnsi(managedStr);
		// A null string gives IntPtr.Zero, which leaves the buffer as it was.
		if (ansiStr != IntPtr.Zero)
		{
			Module1.strncpy_s(aszStrBuf, (uint)nStrBufSize, (sbyte*)ansiStr, (uint)(nStrBufSize - 1));
			Marshal.FreeHGlobal(ansiStr);
		}
	}
	/// <summary>
	/// A null range gives flag 0 and both bounds 0.0; any other range gives flag 1 with its Min and
	/// Max.
	/// </summary>
	internal static unsafe DoubleRange* BuildDoubleRange(DoubleRange* h, FloatRange range)
	{
		if (range == null)
		{
			byte* ptr = (byte*)h;
			*ptr = 0;
			*(double*)(ptr + 8) = 0.0;
			*(double*)(ptr + 16) = 0.0;
			return h;
		}
		byte* ptr2 = (byte*)h;
		*ptr2 = 1;
		*(double*)(ptr2 + 8) = range.Min;
		*(double*)(ptr2 + 16) = range.Max;
		return h;
	}
	/// <summary>
	/// Each call makes a new ImagingBinding, lets FillImagingOptions write into h, and returns h
	/// itself.
	/// </summary>
	internal static unsafe ImagingOptionSpace* GetImagingOptions(ImagingOptionSpace* h, std.NativeStorage* sImagingOnvifServiceUri, sbyte* pszVideoSourceToken, sbyte* username, sbyte* password)
	{
		Module1.FillImagingOptions(h, new ImagingBinding(), sImagingOnvifServiceUri, pszVideoSourceToken, username, password);
		return h;
	}
	/// <summary>
	/// The settings version follows the same steps through FillImagingSettings.
	/// </summary>
	internal static unsafe OnvifImagingSettings* GetImagingSettings(OnvifImagingSettings* h, std.NativeStorage* sImagingOnvifServiceUri, sbyte* pszVideoSourceToken, sbyte* username, sbyte* password)
	{
		Module1.FillImagingSettings(h, new ImagingBinding(), sImagingOnvifServiceUri, pszVideoSourceToken, username, password);
		return h;
	}
}
