using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// Opaque; ReleaseSiteReceiver frees it through DeleteSiteReceiver.
/// </summary>
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OnvifSiteConfigReceiver
{
}
