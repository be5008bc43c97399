using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Three DoubleRange slots: brightness +0, color saturation +24, contrast +48.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct ImagingOptionSpace
{
}
