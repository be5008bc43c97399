using System;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

public unsafe class CameraTests : IDisposable
{
	readonly CameraStandIn camera = new CameraStandIn(CameraStandIn.FreePort());

	public void Dispose()
	{
		this.camera.Dispose();
	}

	[Fact]
	public void BindingsReachTheCamera()
	{
		Assert.Equal(0, Module1.MediaBinding_GetStreamUri(Native.Binding<OnvifLib.MediaBinding>(1, camera.Address), null, null));
		Assert.Equal(0, Module1.ImagingBinding_GetStatus(Native.Binding<OnvifLib.ImagingBinding>(1, camera.Address), null, null));
		Assert.Equal(0, Module1.EventBinding_CreatePullPointSubscription(Native.Binding<OnvifLib.EventBinding>(1, camera.Address), null, null));
		Assert.Equal(0, Module1.PullPointSubscriptionBinding_SetSynchronizationPoint(Native.Binding<OnvifLib.PullPointSubscriptionBinding>(1, camera.Address), null, null));
		Assert.Equal(0, Module1.SubscriptionManagerBinding_Renew(Native.Binding<OnvifLib.SubscriptionManagerBinding>(1, camera.Address), null, null));
		Assert.Equal(new[] { "GetStreamUri", "GetStatus", "CreatePullPointSubscription", "SetSynchronizationPoint", "Renew" }, camera.Seen);

		// A proxy whose soap context is 0 yields 20, and no request reaches the camera, since Seen
		// stays at five entries.
		Assert.Equal(20, Module1.MediaBinding_GetSnapshotUri(Native.Binding<OnvifLib.MediaBinding>(0, camera.Address), null, null));
		Assert.Equal(5, camera.Seen.Count);
		// A port where nothing listens gives 28, the no-answer code.
		Assert.Equal(28, Module1.MediaBinding_GetSnapshotUri(Native.Binding<OnvifLib.MediaBinding>(1, "http://127.0.0.1:" + CameraStandIn.FreePort() + "/onvif"), null, null));
	}

	/// <summary>
	/// The address goes in as a 28-byte native string; the token and credentials go in as char
	/// pointers.
	/// </summary>
	ImagingOptionSpace Options()
	{
		ImagingOptionSpace options;
		Module1.GetImagingOptions(&options, Native.Str(camera.Address), Native.CharPtr("vs1"), Native.CharPtr("admin"), Native.CharPtr("secret"));
		return options;
	}

	[Fact]
	public void ImagingOptionsAndSettingsComeFromTheCamera()
	{
		camera.UserName = "admin";
		camera.Password = "secret";
		ImagingOptionSpace none = Options();
		Assert.False(Module1.ImagingOptionSpace_IsValid(&none));

		camera.BrightnessRange = new float[] { 0, 100 };
		camera.ContrastRange = new float[] { 10, 90 };
		ImagingOptionSpace options = Options();
		// Each range takes 24 bytes: a flag byte padded to 8, then a min and a max double. So
		// brightness is byte 0 with slots 1 and 2, the unset range at byte 24 keeps flag 0, and
		// contrast is byte 48 with slots 7 and 8 (56 / 8 = 7).
		double* slot = (double*)&options;
		Assert.Equal(new[] { 1.0, 0, 100 }, new[] { ((byte*)slot)[0], slot[1], slot[2] });
		Assert.Equal(0, ((byte*)slot)[24]);
		Assert.Equal(new[] { 1.0, 10, 90 }, new[] { ((byte*)slot)[48], slot[7], slot[8] });

		camera.Brightness = 40;
		camera.ColorSaturation = 55.5f;
		camera.Contrast = 60;
		// Three doubles are filled in order: brightness, color saturation and contrast, giving 40,
		// 55.5 and 60.
		OnvifImagingSettings* settings = (OnvifImagingSettings*)Native.Zeroed(24);
		Module1.GetImagingSettings(settings, Native.Str(camera.Address), Native.CharPtr("vs1"), Native.CharPtr("admin"), Native.CharPtr("secret"));
		Assert.Equal(new[] { 40, 55.5, 60 }, new[] { ((double*)settings)[0], ((double*)settings)[1], ((double*)settings)[2] });

		// A wrong password is not turned into a code: the WebException carrying the 401 answer
		// escapes GetImagingSettings.
		WebException denied = Assert.Throws<WebException>(() =>
			Module1.GetImagingSettings(settings, Native.Str(camera.Address), Native.CharPtr("vs1"), Native.CharPtr("admin"), Native.CharPtr("wrong")));
		Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)denied.Response).StatusCode);
	}

	static PullMessagesResponseData Pull(OnvifEventer* eventer)
	{
		// The thread procedure runs on its own thread and is joined. The eventer must then report
		// not busy, and its result handle at +20 can be read.
		Thread thread = new Thread(() => Module1.OnvifEventerThreadProc(eventer));
		thread.Start();
		thread.Join();
		Assert.False(Module1.OnvifEventer_IsBusy(eventer));
		return Native.Result(eventer);
	}

	[Fact]
	public void TheEventerPullsTheCamerasEvents()
	{
		DateTime now = new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc);
		camera.CurrentTime = now;
		camera.TerminationTime = now.AddMinutes(1);
		camera.AddTopic("VideoSource/MotionAlarm", true, "Source", "State");
		camera.QueueEvent("VideoSource/MotionAlarm", now.AddSeconds(-2), "Changed", "Source", "vs1", "State", "true");
		camera.QueueEvent("Device/Trigger/Relay", now.AddSeconds(-1), "Initialized", null, null, "LogicalState", "active");
		MessageSignature motion = GetEventPropertiesData.ReadAndParseResponse(
			new StringReader(Module1.SoapPost(camera.Address, Module1.Events, "GetEventProperties")), Native.Debug()).Signatures[0];

		PullMessagesResponseData pulled = Pull(Native.Eventer(camera.Address));

		Assert.Equal(now, pulled.currentTime_);
		Assert.Equal(now.AddMinutes(1), pulled.terminationTime_);
		Assert.Equal(2, pulled.messages_.Count);
		EventMessage first = pulled.messages_[0], second = pulled.messages_[1];
		Assert.Equal(now.AddSeconds(-2), first.UtcTime);
		Assert.Equal("Changed", first.PropertyOperation);
		// The topic string is split into one MessageTopic per segment, each in the topics
		// namespace.
		Assert.Equal(new[] { "http://www.onvif.org/ver10/topics:VideoSource", "http://www.onvif.org/ver10/topics:MotionAlarm" },
			first.Producer.TopicPath.ConvertAll(t => t.ns_ + ":" + t.name_));
		Assert.Equal(new System.Collections.Generic.KeyValuePair<string, string>("Source", "vs1"), first.Producer.Source);
		Assert.Equal("State", first.Producer.DataName);
		Assert.Equal("true", first.DataValue);
		Assert.True(first.OfSignature(motion));
		// Device/Trigger/Relay gives three topics, and the event queued with a null source leaves
		// Source null.
		Assert.Equal(3, second.Producer.TopicPath.Count);
		Assert.Null(second.Producer.Source);
		Assert.Equal("active", second.DataValue);
		// The relay message does not match the motion signature because its topic path differs.
		Assert.False(second.OfSignature(motion));
	}

	[Fact]
	public void APullThatNothingAnswersLeavesNoResult()
	{
		// The eventer is pointed at a free port, so PullMessages gets no answer. The result stays
		// null and the failure is logged under the debug entity's name "test".
		OnvifEventer* eventer = Native.Eventer("http://127.0.0.1:" + CameraStandIn.FreePort() + "/onvif");
		string log = Log.StdErr(() => Assert.Null(Pull(eventer)));
		Assert.StartsWith("test: OnvifEventer - PullMessages failed:", log);
	}
}
