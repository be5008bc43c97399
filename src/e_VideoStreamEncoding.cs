/// <summary>
/// The encoding VideoStreamCfg keeps at +28.
/// </summary>
internal enum e_VideoStreamEncoding
{
	JPEG,
	MPEG4,
	H264
}
