using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Two ints, at +0 and +4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct IntRange
{
}
