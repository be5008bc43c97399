using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Five 28-byte strings, at +0, +28, +56, +84 and +112.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 140)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OnvifDeviceInfo
{
}
