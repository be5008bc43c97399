using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Three DoubleRange slots, at +0, +24 and +48.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct PtzSpace
{
}
