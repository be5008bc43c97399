/*
 * Exercises Module1's native-memory helpers on structs built by Native. These cover the 28-byte
 * strings, the 56-byte service-param pairs and the vectors that keep begin, end and capacity
 * pointers at +12, +16 and +20. They also cover the double ranges and the imaging option spaces
 * made of them, site and stream config comparison, time, and XML building. Results are checked by
 * reading raw offsets, so these tests pin down the struct layouts that the helpers rely on.
 */
using System;
using System.Xml;
using OnvifLib.Imaging;
using Xunit;

public unsafe class NativeTests
{
	/// <summary>
	/// Native.Str sets the capacity at +24 to 15 before assigning. This text needs more than that,
	/// while "short" fits, so both storage paths run.
	/// </summary>
	const string Long = "a string longer than fifteen characters";

	[Fact]
	public void StringsCopyAssignSwapAndCompare()
	{
		foreach (string text in new[] { "short", Long })
		{
			std.NativeStorage* original = Native.Str(text);
			std.NativeStorage* copy = (std.NativeStorage*)Native.Zeroed(28);
			// The copy must outlive the source: once the original is destroyed, the copy still
			// reads the text and the original reads empty.
			std.NativeStorage.CopyNativeStorage(copy, original);
			std.NativeStorage.DestroyNativeStorage(original);
			Assert.Equal(text, Native.Text(copy));
			Assert.Equal("", Native.Text(original));
			Assert.True(Module1.NativeStorage_NotEquals(copy, original));
			Assert.True(Module1.NativeStorage_Equals(copy, Native.Str(text)));
		}
		// Two slots of two strings each: assigned from one pair, then swapped with another.
		OnvifServiceParam* slots = (OnvifServiceParam*)Native.Zeroed(112);
		// 112 bytes hold two slots of 56, each a pair of 28-byte strings at +0 and +28.
		Native.Str((byte*)slots, "");
		Native.Str((byte*)slots + 28, "");
		Native.Str((byte*)slots + 56, Long);
		Native.Str((byte*)slots + 84, "x");
		OnvifServiceParam* pair = (OnvifServiceParam*)Native.Zeroed(56);
		Native.Str((byte*)pair, "uri");
		Native.Str((byte*)pair + 28, Long + "!");
		// Fills the range from slots up to slots+56, which is only the first slot, with the pair.
		// The second slot keeps Long and "x".
		Module1.FillDualSlots(slots, (OnvifServiceParam*)((byte*)slots + 56), pair);
		Assert.Equal(new[] { "uri", Long + "!" }, new[] { Native.Text(slots), Native.Text((byte*)slots + 28) });
		// The two slots trade contents whole, so both strings of each pair move together.
		Module1.SwapDualSlots(slots, (OnvifServiceParam*)((byte*)slots + 56));
		Assert.Equal(new[] { Long, "x", "uri", Long + "!" },
			new[] { Native.Text(slots), Native.Text((byte*)slots + 28), Native.Text((byte*)slots + 56), Native.Text((byte*)slots + 84) });
	}

	[Fact]
	public void AManagedStringIsCopiedAndCutToFitItsBuffer()
	{
		// An 8-byte buffer holds at most 7 characters plus the terminator, so "camera01" comes
		// back as "camera0".
		sbyte* buffer = (sbyte*)Native.Zeroed(8);
		Module1.CopyManagedStringToBuffer("camera", buffer, 8);
		Assert.Equal("camera", new string(buffer));
		Module1.CopyManagedStringToBuffer("camera01", buffer, 8);
		Assert.Equal("camera0", new string(buffer));
	}

	static void Set(std.ServiceParamVector* v, int slot, string text)
	{
		// Slot i of the vector sits at its begin pointer (+12) plus i × 56. The second string gets
		// the text with a quote appended, so moves of both halves show.
		byte* p = (byte*)*(int*)((byte*)v + 12) + slot * 56;
		Native.Str(p, text);
		Native.Str(p + 28, text + "'");
	}

	static string Get(std.ServiceParamVector* v, int slot)
	{
		return Native.Text((byte*)*(int*)((byte*)v + 12) + slot * 56);
	}

	[Fact]
	public void VectorsAllocateMoveAndRelease()
	{
		std.ServiceParamVector* v = (std.ServiceParamVector*)Native.Zeroed(24);
		// A count of 0 allocates nothing and returns false.
		Assert.False(Module1.AllocateServiceParams(v, 0));
		// Capacity end (+20) becomes begin + 3 × 56 = 168 bytes on, but end (+16) stays at begin,
		// so the list is empty until end is moved.
		Assert.True(Module1.AllocateServiceParams(v, 3));
		Assert.True(Module1.ServiceParamList_IsEmpty(v));
		int begin = *(int*)((byte*)v + 12);
		Assert.Equal(begin + 168, *(int*)((byte*)v + 20));
		for (int slot = 0; slot < 3; slot++)
			Set(v, slot, "" + (char)('a' + slot));
		*(int*)((byte*)v + 16) = begin + 168;
		Assert.False(Module1.ServiceParamList_IsEmpty(v));
		std.ServiceParamRange end;
		Module1.ServiceParamList_End(v, &end);
		Assert.Equal(begin + 168, *(int*)((byte*)&end + 4));

		OnvifServiceParam* first = (OnvifServiceParam*)begin;
		OnvifServiceParam* Slot(int i) => (OnvifServiceParam*)(begin + i * 56);
		// Copies slots 0 and 1 backward so they end at slot 3. "a","b","c" becomes "a","a","b",
		// and the return is the start of the destination, slot 1.
		Assert.True(Slot(1) == Module1.MoveServiceParamsBackward(first, Slot(2), Slot(3), default, default, default));
		Assert.Equal(new[] { "a", "a", "b" }, new[] { Get(v, 0), Get(v, 1), Get(v, 2) });
		// Copies slots 1 and 2 forward to slot 0. "a","a","b" becomes "a","b","b", and the return
		// is the end of the destination, slot 2.
		Assert.True(Slot(2) == Module1.MoveServiceParams(Slot(1), Slot(3), first, default, default, default));
		Assert.Equal(new[] { "a", "b", "b" }, new[] { Get(v, 0), Get(v, 1), Get(v, 2) });
		Assert.Equal("b'", Native.Text((byte*)Slot(1) + 28));
		// Every slot from first up to slot 3 takes the value in slot 1, giving "b" three times.
		Module1.FillServiceParams(first, Slot(3), Slot(1));
		Assert.Equal(new[] { "b", "b", "b" }, new[] { Get(v, 0), Get(v, 1), Get(v, 2) });

		Module1.ReleaseServiceParams(v);
		// A second release of the same vector does not throw, and begin reads 0 afterwards.
		Module1.ReleaseServiceParams(v);
		Assert.Equal(0, *(int*)((byte*)v + 12));
		// 76695845 is the smallest count whose byte size passes 2^32: × 56 gives 4,294,967,320,
		// while one fewer gives 4,294,967,264.
		Assert.Throws<InvalidOperationException>(() => Module1.AllocateServiceParams(v, 76695845));

		std.PtzSpaceVector* spaces = (std.PtzSpaceVector*)Native.Zeroed(24);
		Assert.True(Module1.AllocatePtzSpaces(spaces, 3));
		// A PTZ space element is 104 bytes, so three take 312.
		Assert.Equal(*(int*)((byte*)spaces + 12) + 312, *(int*)((byte*)spaces + 20));
		Native.Str((byte*)*(int*)((byte*)spaces + 12), Long);
		*(int*)((byte*)spaces + 16) = *(int*)((byte*)spaces + 12) + 104;
		Module1.ReleasePtzSpaces(spaces);
		Assert.Equal(0, *(int*)((byte*)spaces + 16));
		// As with service params, 41297763 × 104 = 4,294,967,352 is the first size past 2^32.
		Assert.Throws<InvalidOperationException>(() => Module1.AllocatePtzSpaces(spaces, 41297763));
	}

	[Fact]
	public void RangesAndImagingOptionSpaces()
	{
		DoubleRange range;
		byte* r = (byte*)&range;
		Module1.DoubleRange_Set(&range, 1, 2);
		// Construct clears the flag byte that the earlier Set had made 1.
		Module1.DoubleRange_Construct(&range);
		Assert.Equal(0, r[0]);
		Module1.DoubleRange_Set(&range, 3, 4);
		Assert.Equal(new[] { 1.0, 3, 4 }, new[] { r[0], *(double*)(r + 8), *(double*)(r + 16) });
		// A null FloatRange zeroes the flag, min and max.
		Module1.BuildDoubleRange(&range, null);
		Assert.Equal(new[] { 0.0, 0, 0 }, new[] { r[0], *(double*)(r + 8), *(double*)(r + 16) });
		Module1.BuildDoubleRange(&range, new FloatRange { Min = -1, Max = 5 });
		Assert.Equal(new[] { 1.0, -1, 5 }, new[] { r[0], *(double*)(r + 8), *(double*)(r + 16) });
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<Range min='0.5' max='high'/>");
		// Min parses as 0.5. The max "high" does not parse and leaves 0, not the earlier 5, while
		// the flag still reads 1.
		Module1.GetDoubleRangeFromNode(&range, doc.DocumentElement);
		Assert.Equal(new[] { 1.0, 0.5, 0 }, new[] { r[0], *(double*)(r + 8), *(double*)(r + 16) });

		ImagingOptionSpace a, b;
		Module1.ImagingOptionSpace_Construct(&a);
		Module1.ImagingOptionSpace_Construct(&b);
		Assert.False(Module1.ImagingOptionSpace_IsValid(&a));
		Assert.True(Module1.ImagingOptionSpace_Equals(&a, &b));
		// Only a's range at +48 is flagged valid, which is enough for IsValid. Equals still holds,
		// with both sides' min and max at 0.
		Module1.DoubleRange_Set((DoubleRange*)((byte*)&a + 48), 0, 0);
		Assert.True(Module1.ImagingOptionSpace_IsValid(&a));
		Assert.True(Module1.ImagingOptionSpace_Equals(&a, &b));
		// A range of 0 to 100 at +24 on b alone breaks equality.
		Module1.DoubleRange_Set((DoubleRange*)((byte*)&b + 24), 0, 100);
		Assert.False(Module1.ImagingOptionSpace_Equals(&a, &b));
	}

	static byte* SiteConfig()
	{
		// A 328-byte site config with the int at +176 set to 10, the baseline for the comparisons
		// below.
		byte* p = Native.Zeroed(328);
		*(int*)(p + 176) = 10;
		return p;
	}

	static VideoStreamCfg* Stream(int bitrate)
	{
		// The token string sits at 0, the encoding at +28 and the bitrate at +32; the quality
		// float at +40 is set further down.
		byte* p = Native.Zeroed(56);
		Native.Str(p, "profile_1");
		*(int*)(p + 28) = (int)e_VideoStreamEncoding.H264;
		*(int*)(p + 32) = bitrate;
		return (VideoStreamCfg*)p;
	}

	[Fact]
	public void SiteConfigsCompareFieldByField()
	{
		byte* a = SiteConfig(), b = SiteConfig();
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 176) = 11;
		// A difference of 1 at +176 still compares equal; a difference of 2 does not.
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 176) = 12;
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 176) = 10;

		// The string at +60 is compared by content: once both sides hold "firmware 2", they are
		// equal again.
		Native.Str(b + 4 + 56, "firmware 2");
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		Native.Str(a + 4 + 56, "firmware 2");
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));

		*(int*)(a + 204) = (int)Stream(4096);
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 204) = (int)Stream(4096);
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 204) = (int)Stream(2048);
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 204) = *(int*)(a + 204);

		// The settings pointer at +208 points at three doubles. Changing the third to 50 on one
		// side makes the configs unequal.
		double* settings = (double*)Native.Zeroed(24);
		*(int*)(a + 208) = *(int*)(b + 208) = (int)settings;
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		double* other = (double*)Native.Zeroed(24);
		other[2] = 50;
		*(int*)(b + 208) = (int)other;
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		*(int*)(b + 208) = (int)settings;

		// PTZ spaces at +288: one 104-byte element on each side, URI and ranges compared.
		Assert.True(Module1.AllocatePtzSpaces((std.PtzSpaceVector*)(a + 288), 1));
		Native.Str((byte*)*(int*)(a + 288 + 12), "space");
		*(int*)(a + 288 + 16) = *(int*)(a + 288 + 12) + 104;
		// One side holding a space and the other none is unequal.
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		Assert.True(Module1.AllocatePtzSpaces((std.PtzSpaceVector*)(b + 288), 1));
		Native.Str((byte*)*(int*)(b + 288 + 12), "space");
		*(int*)(b + 288 + 16) = *(int*)(b + 288 + 12) + 104;
		Assert.True(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
		// The element's range at +32 is compared too.
		Module1.DoubleRange_Set((DoubleRange*)((byte*)*(int*)(b + 288 + 12) + 32), -1, 1);
		Assert.False(Module1.AreSiteConfigsEqual((OnvifSiteConfig*)a, (OnvifSiteConfig*)b));
	}

	[Fact]
	public void StreamConfigsReceiversTimeAndXml()
	{
		VideoStreamCfg* source = Stream(4096);
		VideoStreamCfg* target = Stream(0);
		*(float*)((byte*)source + 40) = 0.5f;
		// The copy carries every field, including the quality at +40.
		VideoStreamCfg.AssignFrom(target, source);
		Assert.True(Module1.AreVideoStreamCfgsEqual((uint)target, (uint)source));
		Assert.Equal(0.5f, Module1.VideoStreamCfg_GetQuality(target));
		// After release the token reads as an empty string.
		VideoStreamCfg.ReleaseVideoStream(target);
		Assert.Equal("", new string(Module1.VideoStreamCfg_GetToken(target)));

		void* receiver = Module1.@new(16);
		// Releasing the 16-byte receiver returns uint.MaxValue. The next 16-byte allocation gets
		// the same address back.
		Assert.Equal(uint.MaxValue, Module1.ReleaseSiteReceiver(receiver));
		Assert.True(receiver == Module1.@new(16));

		long now;
		// Time64 both returns the Unix seconds and stores them through its argument.
		long returned = Module1.Time64(&now);
		Assert.Equal(returned, now);
		Assert.InRange(now, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());

		XmlDocument doc = new XmlDocument();
		// With a null parent the element is appended to the document itself as its root.
		XmlElement root = Module1.BuildXmlElem("Config", doc, null);
		XmlElement child = Module1.BuildXmlElem("Stream", doc, root);
		Assert.Same(root, doc.DocumentElement);
		Assert.Same(root, child.ParentNode);
		// A document holds only one root element, so a second null-parent element makes
		// XmlDocument throw.
		Assert.Throws<InvalidOperationException>(() => Module1.BuildXmlElem("Second", doc, null));
	}
}
