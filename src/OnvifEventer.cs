using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// +0 gcroot pull-point address, +4 gcroot reference parameters (both strings), +8 int timeout
/// seconds, +12 int message limit, +16 s_DebugEntity*, +20 gcroot PullMessagesResponseData result,
/// +84 busy byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OnvifEventer
{
}
