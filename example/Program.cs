// Does the part of the program that starts this library, and no more: against the camera stand-in, it
// parses the camera's event signatures, pulls its events on the eventer thread, fetches its imaging
// options and settings, and calls GetStreamUri through the media binding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using OnvifLib;

static unsafe class Program
{
	/// <summary>
	/// Joins only the level names and drops their namespaces. For example, the levels VideoSource
	/// and MotionAlarm give "VideoSource/MotionAlarm".
	/// </summary>
	static string Topic(List<MessageTopic> path)
	{
		return string.Join("/", path.ConvertAll(level => level.name_));
	}

	static string Range(ImagingOptionSpace* options, int offset)
	{
		// Reads a DoubleRange slot in place: the flag byte is at +0, min at +8 and max at +16. A
		// zero flag means the camera left that range out.
		byte* range = (byte*)options + offset;
		return *range == 0 ? "none" : *(double*)(range + 8) + " to " + *(double*)(range + 16);
	}

	static void Main()
	{
		using (CameraStandIn camera = new CameraStandIn(CameraStandIn.FreePort()))
		{
			// Cuts the time down to whole seconds. For example, 12:00:05.734 becomes 12:00:05.
			DateTime now = new DateTime(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond, DateTimeKind.Utc);
			camera.CurrentTime = now;
			camera.TerminationTime = now.AddMinutes(1);
			camera.AddTopic("VideoSource/MotionAlarm", true, "Source", "State");
			camera.AddTopic("Device/Trigger/Relay", false, null, "LogicalState");
			camera.QueueEvent("VideoSource/MotionAlarm", now.AddSeconds(-2), "Changed", "Source", "vs1", "State", "true");
			camera.QueueEvent("Device/Trigger/Relay", now.AddSeconds(-1), "Initialized", null, null, "LogicalState", "active");
			camera.BrightnessRange = new float[] { 0, 100 };
			camera.ContrastRange = new float[] { 10, 90 };
			camera.Brightness = 40;
			camera.ColorSaturation = 55.5f;
			camera.Contrast = 60;

			List<MessageSignature> signatures = GetEventPropertiesData.ReadAndParseResponse(
				new StringReader(Module1.SoapPost(camera.Address, Module1.Events, "GetEventProperties")), Native.Debug()).Signatures;
			foreach (MessageSignature signature in signatures)
				Console.WriteLine("signature {0}: property {1}, source {2}, data {3}", Topic(signature.TopicPath), signature.IsProperty, signature.SourceName ?? "none", signature.DataName);

			OnvifEventer* eventer = Native.Eventer(camera.Address);
			// The thread is joined before Native.Result, so the result is read only after the
			// thread procedure has returned.
			Thread thread = new Thread(() => Module1.OnvifEventerThreadProc(eventer));
			thread.Start();
			thread.Join();
			PullMessagesResponseData pulled = Native.Result(eventer);
			Console.WriteLine("pulled at {0:u}, subscription ends {1:u}", pulled.currentTime_, pulled.terminationTime_);
			foreach (EventMessage message in pulled.messages_)
			{
				// Gives null when no signature matches the message, which prints as "none".
				MessageSignature signature = signatures.Find(message.OfSignature);
				Console.WriteLine("event {0:u} {1} {2}: {3} = {4}, of signature {5}", message.UtcTime, Topic(message.Producer.TopicPath), message.PropertyOperation,
					message.Producer.DataName, message.DataValue, signature == null ? "none" : Topic(signature.TopicPath));
			}

			ImagingOptionSpace options;
			Module1.GetImagingOptions(&options, Native.Str(camera.Address), Native.CharPtr("vs1"), Native.CharPtr(""), Native.CharPtr(""));
			Console.WriteLine("imaging options: brightness {0}, color saturation {1}, contrast {2}", Range(&options, 0), Range(&options, 24), Range(&options, 48));
			OnvifImagingSettings* settings = (OnvifImagingSettings*)Native.Zeroed(24);
			Module1.GetImagingSettings(settings, Native.Str(camera.Address), Native.CharPtr("vs1"), Native.CharPtr(""), Native.CharPtr(""));
			double* values = (double*)settings;
			Console.WriteLine("imaging settings: brightness {0}, color saturation {1}, contrast {2}", values[0], values[1], values[2]);

			Console.WriteLine("GetStreamUri: {0}", Module1.MediaBinding_GetStreamUri(Native.Binding<MediaBinding>(1, camera.Address), null, null));
		}
	}
}
