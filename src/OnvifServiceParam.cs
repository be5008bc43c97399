using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Two 28-byte strings, at +0 and +28.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OnvifServiceParam
{
}
