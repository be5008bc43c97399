using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Set flag byte +0, min double +8, max double +16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct DoubleRange
{
}
