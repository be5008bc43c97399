using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Frame rate limit +0, encoding interval +4, bitrate limit +8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct VideoRateControl
{
}
