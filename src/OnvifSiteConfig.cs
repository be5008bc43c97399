using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


/// <summary>
/// The layout AreSiteConfigsEqual reads; +204 points to a VideoStreamCfg and +208 to an
/// OnvifImagingSettings, and either may be 0. +324 points to the s_DebugEntity.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 328)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OnvifSiteConfig
{
}
