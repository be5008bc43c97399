// Stand-in for an ONVIF camera, a device that is not rebuilt here: a small HTTP server on 127.0.0.1 at
// a port its user picks. It answers by the body's operation element: GetOptions and GetImagingSettings
// from the ranges and settings its user sets, GetEventProperties with the topics its user adds,
// PullMessages with the events queued on it, every other operation of the gSOAP stand-in with its
// empty response element, and anything else with a SOAP Fault. With a user name and password set, it
// asks for HTTP Basic and answers others 401. Only the tests and the example compile it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

internal sealed class CameraStandIn : IDisposable
{
	const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";
	const string Events = "http://www.onvif.org/ver10/events/wsdl";

	// The operations answered with their empty response element, by namespace.
	static readonly Dictionary<string, string[]> EmptyAnswers = new Dictionary<string, string[]>
	{
		{ "http://www.onvif.org/ver10/media/wsdl", new[] { "SetVideoAnalyticsConfiguration", "SetMetadataConfiguration",
			"GetVideoSourceConfigurationOptions", "GetVideoEncoderConfigurationOptions", "GetAudioSourceConfigurationOptions",
			"GetAudioEncoderConfigurationOptions", "GetMetadataConfigurationOptions", "GetStreamUri", "StartMulticastStreaming",
			"StopMulticastStreaming", "SetSynchronizationPoint", "GetSnapshotUri" } },
		{ "http://www.onvif.org/ver20/imaging/wsdl", new[] { "SetImagingSettings", "Move", "Stop", "GetStatus", "GetMoveOptions" } },
		{ Events, new[] { "CreatePullPointSubscription", "SetSynchronizationPoint" } },
		{ "http://docs.oasis-open.org/wsn/b-2", new[] { "Renew", "Unsubscribe" } },
	};

	readonly HttpListener listener = new HttpListener();
	readonly StringBuilder topicSet = new StringBuilder();
	readonly Queue<string> events = new Queue<string>();

	/// <summary>The service address, for every service.</summary>
	public readonly string Address;
	/// <summary>Each operation it was asked for, in order.</summary>
	public readonly List<string> Seen = new List<string>();
	public string UserName;
	public string Password;
	/// <summary>The ranges of GetOptions, each {min, max}; a null one is left out.</summary>
	public float[] BrightnessRange, ColorSaturationRange, ContrastRange;
	/// <summary>The values of GetImagingSettings.</summary>
	public float Brightness, ColorSaturation, Contrast;
	/// <summary>The times PullMessages answers with.</summary>
	public DateTime CurrentTime, TerminationTime;

	public CameraStandIn(int port)
	{
		this.Address = "http://127.0.0.1:" + port + "/onvif";
		this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		this.listener.Start();
		new Thread(this.Serve) { IsBackground = true }.Start();
	}

	public static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// <summary>
	/// A topic such as "VideoSource/MotionAlarm", in the namespace tns1, with the names of its Source and
	/// Data items (null for none).
	/// </summary>
	public void AddTopic(string topic, bool isProperty, string sourceName, string dataName)
	{
		string[] levels = topic.Split('/');
		StringBuilder open = new StringBuilder(), close = new StringBuilder();
		foreach (string level in levels)
		{
			open.Append("<tns1:" + level + " wstop:topic=\"true\">");
			close.Insert(0, "</tns1:" + level + ">");
		}
		lock (this.topicSet)
		{
			this.topicSet.Append(open).Append("<tt:MessageDescription IsProperty=\"" + (isProperty ? "true" : "false") + "\">")
				.Append(Items("Source", sourceName, null, " Type=\"tt:ReferenceToken\"")).Append(Items("Data", dataName, null, " Type=\"xs:string\""))
				.Append("</tt:MessageDescription>").Append(close);
		}
	}

	/// <summary>
	/// Queues an event of a topic such as "VideoSource/MotionAlarm" for the next PullMessages.
	/// </summary>
	public void QueueEvent(string topic, DateTime utcTime, string propertyOperation, string sourceName, string sourceValue, string dataName, string dataValue)
	{
		lock (this.events)
		{
			this.events.Enqueue("<wsnt:NotificationMessage><wsnt:Topic Dialect=\"http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet\">tns1:"
				+ topic + "</wsnt:Topic><wsnt:Message><tt:Message UtcTime=\"" + Time(utcTime) + "\" PropertyOperation=\"" + propertyOperation + "\">"
				+ Items("Source", sourceName, sourceValue, "") + Items("Data", dataName, dataValue, "") + "</tt:Message></wsnt:Message></wsnt:NotificationMessage>");
		}
	}

	static string Items(string part, string name, string value, string type)
	{
		if (name == null)
			return "";
		string valueAttribute = value == null ? "" : " Value=\"" + SecurityElement.Escape(value) + "\"";
		return "<tt:" + part + "><tt:SimpleItem Name=\"" + SecurityElement.Escape(name) + "\"" + valueAttribute + type + "/></tt:" + part + ">";
	}

	static string Time(DateTime time)
	{
		return XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc);
	}

	static string Number(float value)
	{
		return XmlConvert.ToString(value);
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = this.listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				this.Answer(context);
			}
			catch (Exception)
			{
				context.Response.StatusCode = 500;
			}
			context.Response.Close();
		}
	}

	void Answer(HttpListenerContext context)
	{
		HttpListenerResponse response = context.Response;
		if (this.UserName != null)
		{
			string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(this.UserName + ":" + this.Password));
			if (context.Request.Headers["Authorization"] != expected)
			{
				response.StatusCode = 401;
				response.AddHeader("WWW-Authenticate", "Basic realm=\"camera\"");
				return;
			}
		}
		XmlDocument request = new XmlDocument();
		request.Load(context.Request.InputStream);
		XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
		names.AddNamespace("env", Soap12);
		XmlElement operation = (XmlElement)request.SelectSingleNode("/env:Envelope/env:Body/*", names);
		lock (this.Seen)
			this.Seen.Add(operation.LocalName);
		string body = this.Body(operation);
		if (body == null)
		{
			response.StatusCode = 400;
			body = "<SOAP-ENV:Fault><SOAP-ENV:Code><SOAP-ENV:Value>SOAP-ENV:Sender</SOAP-ENV:Value></SOAP-ENV:Code><SOAP-ENV:Reason>"
				+ "<SOAP-ENV:Text xml:lang=\"en\">unknown operation</SOAP-ENV:Text></SOAP-ENV:Reason></SOAP-ENV:Fault>";
		}
		byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + Soap12
			+ "\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:tt=\"http://www.onvif.org/ver10/schema\" xmlns:tns1=\"http://www.onvif.org/ver10/topics\""
			+ " xmlns:wsnt=\"http://docs.oasis-open.org/wsn/b-2\" xmlns:wstop=\"http://docs.oasis-open.org/wsn/t-1\" xmlns:tev=\"" + Events
			+ "\" xmlns:timg=\"http://www.onvif.org/ver20/imaging/wsdl\"><SOAP-ENV:Body>" + body + "</SOAP-ENV:Body></SOAP-ENV:Envelope>");
		response.ContentType = "application/soap+xml; charset=utf-8";
		response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	/// <summary>
	/// The answer's body element, or null for an operation it does not know.
	/// </summary>
	string Body(XmlElement operation)
	{
		string name = operation.LocalName, ns = operation.NamespaceURI;
		if (name == "GetOptions" && ns == "http://www.onvif.org/ver20/imaging/wsdl")
			return "<timg:GetOptionsResponse><timg:ImagingOptions>" + Range("Brightness", this.BrightnessRange)
				+ Range("ColorSaturation", this.ColorSaturationRange) + Range("Contrast", this.ContrastRange) + "</timg:ImagingOptions></timg:GetOptionsResponse>";
		if (name == "GetImagingSettings" && ns == "http://www.onvif.org/ver20/imaging/wsdl")
			return "<timg:GetImagingSettingsResponse><timg:ImagingSettings><tt:Brightness>" + Number(this.Brightness) + "</tt:Brightness><tt:ColorSaturation>"
				+ Number(this.ColorSaturation) + "</tt:ColorSaturation><tt:Contrast>" + Number(this.Contrast) + "</tt:Contrast></timg:ImagingSettings></timg:GetImagingSettingsResponse>";
		if (name == "GetEventProperties" && ns == Events)
			lock (this.topicSet)
				return "<tev:GetEventPropertiesResponse><wstop:TopicSet>" + this.topicSet + "</wstop:TopicSet></tev:GetEventPropertiesResponse>";
		if (name == "PullMessages" && ns == Events)
		{
			StringBuilder answer = new StringBuilder("<tev:PullMessagesResponse><tev:CurrentTime>" + Time(this.CurrentTime)
				+ "</tev:CurrentTime><tev:TerminationTime>" + Time(this.TerminationTime) + "</tev:TerminationTime>");
			XmlNode limit = operation["MessageLimit", Events];
			lock (this.events)
				for (int i = limit == null ? 0 : int.Parse(limit.InnerText); i > 0 && this.events.Count > 0; i--)
					answer.Append(this.events.Dequeue());
			return answer.Append("</tev:PullMessagesResponse>").ToString();
		}
		string[] served;
		if (EmptyAnswers.TryGetValue(ns, out served) && Array.IndexOf(served, name) >= 0)
			return "<op:" + name + "Response xmlns:op=\"" + ns + "\"/>";
		return null;
	}

	static string Range(string name, float[] range)
	{
		return range == null ? "" : "<tt:" + name + "><tt:Min>" + Number(range[0]) + "</tt:Min><tt:Max>" + Number(range[1]) + "</tt:Max></tt:" + name + ">";
	}

	public void Dispose()
	{
		this.listener.Close();
	}
}
