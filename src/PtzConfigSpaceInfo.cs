using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// The space URI, a 28-byte string at +0, and its PtzSpace at +32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct PtzConfigSpaceInfo
{
}
