using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Size 56 must match the native layout. Assignment and release go through VideoStreamCfg_Assign
/// and VideoStreamCfg_Release.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
[UnsafeValueType]
internal struct VideoStreamCfg
{
	[SpecialName]
	public static unsafe void AssignFrom(VideoStreamCfg* h, VideoStreamCfg* r)
	{
		Module1.VideoStreamCfg_Assign(h, r);
	}

	[SpecialName]
	public static unsafe void ReleaseVideoStream(VideoStreamCfg* h)
	{
		Module1.VideoStreamCfg_Release(h);
	}
}
