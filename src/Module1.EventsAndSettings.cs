using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using OnvifLib.Imaging;

internal partial class Module1
{
	/// <summary>
	/// Writes "name: text" to standard error when level is at most the entity's debug level.
	/// </summary>
	internal static unsafe void ODS_BASIC(uint level, string text, int dbgLevel, uint __unnamed003, int __unnamed004, sbyte* name)
	{
		if (level <= dbgLevel)
		{
			Console.Error.Write(new string(name) + ": " + text);
		}
	}

	/// <summary>
	/// Two topic paths are equal when they have the same length and every level the same namespace
	/// and name.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreTopicPathsEqual(List<MessageTopic> left, List<MessageTopic> right)
	{
		if (left.Count != right.Count)
		{
			return false;
		}
		for (int i = 0; i < left.Count; i++)
		{
			if (left[i].ns_ != right[i].ns_ || left[i].name_ != right[i].name_)
			{
				return false;
			}
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreValuesEqual(ValueType left, ValueType right)
	{
		return left == null ? right == null : left.Equals(right);
	}

	/// <summary>
	/// Assigns the token by NativeStorage_Assign and copies the 28 bytes after it.
	/// </summary>
	internal static unsafe VideoStreamCfg* VideoStreamCfg_Assign(VideoStreamCfg* h, VideoStreamCfg* r)
	{
		Module1.NativeStorage_Assign((std.NativeStorage*)h, (std.NativeStorage*)r);
		Buffer.MemoryCopy((byte*)r + 28, (byte*)h + 28, 28, 28);
		return h;
	}

	internal static unsafe void VideoStreamCfg_Release(VideoStreamCfg* h)
	{
		Module1.NativeStorage_Destroy((std.NativeStorage*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArePtzSpaceVectorsEqual(std.PtzSpaceVector* h, std.PtzSpaceVector* r)
	{
		int first = *(int*)((byte*)h + 12);
		int last = *(int*)((byte*)h + 16);
		int rightFirst = *(int*)((byte*)r + 12);
		return (last - first) / 104 == (*(int*)((byte*)r + 16) - rightFirst) / 104 &&
			Module1.ArePtzSpacesEqual((PtzConfigSpaceInfo*)first, (PtzConfigSpaceInfo*)last, (PtzConfigSpaceInfo*)rightFirst, default(std.forward_iterator_tag), default(std._Range_checked_iterator_tag));
	}

	/// <summary>
	/// Two VideoStreamCfg, by their addresses: token, encoding, bitrate, interval and quality.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreVideoStreamCfgsEqual(uint left, uint right)
	{
		VideoStreamCfg* a = (VideoStreamCfg*)left;
		VideoStreamCfg* b = (VideoStreamCfg*)right;
		return Module1.NativeStorage_Equals((std.NativeStorage*)a, (std.NativeStorage*)b) &&
			Module1.VideoStreamCfg_GetEncoding(a) == Module1.VideoStreamCfg_GetEncoding(b) &&
			Module1.VideoStreamCfg_GetBitrate(a) == Module1.VideoStreamCfg_GetBitrate(b) &&
			Module1.VideoStreamCfg_GetInterval(a) == Module1.VideoStreamCfg_GetInterval(b) &&
			Module1.VideoStreamCfg_GetQuality(a) == Module1.VideoStreamCfg_GetQuality(b);
	}

	/// <summary>
	/// Two OnvifImagingSettings, by their addresses: brightness, color saturation and contrast.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreImagingSettingsEqual(uint left, uint right)
	{
		double* a = (double*)left;
		double* b = (double*)right;
		return a[0] == b[0] && a[1] == b[1] && a[2] == b[2];
	}

	internal static unsafe void DeleteSiteReceiver(OnvifSiteConfigReceiver* h)
	{
		Module1.delete((void*)h);
	}

	/// <summary>
	/// One pull: posts PullMessages to the eventer's pull point and keeps the parsed answer, or null
	/// when the pull fails, in the eventer's result. The eventer is busy meanwhile.
	/// </summary>
	internal static unsafe void OnvifEventer_PullMessages(OnvifEventer* h)
	{
		byte* p = (byte*)h;
		s_DebugEntity* pDbg = (s_DebugEntity*)*(int*)(p + 16);
		PullMessagesResponseData result = null;
		*(p + 84) = 1;
		try
		{
			string address = (string)GCHandle.FromIntPtr(new IntPtr(*(int*)p)).Target;
			string refParams = (string)GCHandle.FromIntPtr(new IntPtr(*(int*)(p + 4))).Target;
			using (WebClient client = new WebClient())
			{
				client.Headers[HttpRequestHeader.ContentType] = "application/soap+xml; charset=utf-8";
				string answer = client.UploadString(address, Module1.BuildPullMessagesSoap(address, refParams, *(int*)(p + 8), *(int*)(p + 12)));
				result = PullMessagesResponseData.ReadAndParseResponse(new StringReader(answer), pDbg);
			}
		}
		catch (WebException exception)
		{
			Module1.ODS_BASIC(1U, "OnvifEventer - PullMessages failed:" + exception.Message + "\n", *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
		}
		finally
		{
			GCHandle resultRoot = GCHandle.FromIntPtr(new IntPtr(*(int*)(p + 20)));
			resultRoot.Target = result;
			*(p + 84) = 0;
		}
	}

	/// <summary>
	/// Points the binding at the service URI, with the user name and password as its credentials.
	/// </summary>
	static unsafe void ConnectImagingBinding(ImagingBinding binding, std.NativeStorage* uri, sbyte* username, sbyte* password)
	{
		binding.Url = new string(Module1.NativeStorage_CStr(uri));
		binding.Credentials = new NetworkCredential(new string(username), new string(password));
	}

	/// <summary>
	/// Fills the three ranges, brightness, color saturation and contrast; one the camera leaves out
	/// stays unset. A failed call throws.
	/// </summary>
	internal static unsafe void FillImagingOptions(ImagingOptionSpace* h, ImagingBinding binding, std.NativeStorage* uri, sbyte* token, sbyte* username, sbyte* password)
	{
		ConnectImagingBinding(binding, uri, username, password);
		ImagingOptions20 options = binding.GetOptions(new string(token));
		Module1.BuildDoubleRange((DoubleRange*)h, options.Brightness);
		Module1.BuildDoubleRange((DoubleRange*)((byte*)h + 24), options.ColorSaturation);
		Module1.BuildDoubleRange((DoubleRange*)((byte*)h + 48), options.Contrast);
	}

	internal static unsafe void FillImagingSettings(OnvifImagingSettings* h, ImagingBinding binding, std.NativeStorage* uri, sbyte* token, sbyte* username, sbyte* password)
	{
		ConnectImagingBinding(binding, uri, username, password);
		ImagingSettings20 settings = binding.GetImagingSettings(new string(token));
		double* values = (double*)h;
		values[0] = settings.Brightness;
		values[1] = settings.ColorSaturation;
		values[2] = settings.Contrast;
	}
}
