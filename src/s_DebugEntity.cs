using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// +0 int debug level, +4 uint, +8 int, +12 the name, 52 chars.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct s_DebugEntity
{
}
