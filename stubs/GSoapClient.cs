// Stand-in for the gSOAP client that the original build linked in: the binding proxies, the empty
// request and response structs of the operations that src/Module1.cs calls, and soap_call___*. Each
// call posts a SOAP 1.2 envelope holding the empty operation element, in the operation's ONVIF
// namespace, to the endpoint over HTTP. It returns gSOAP's codes: 0 (SOAP_OK) on the operation's
// response element, 12 (SOAP_FAULT) on a Fault or any other answer, 28 (SOAP_TCP_ERROR) when nothing
// answers. Not the project's own code.
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;
using OnvifLib;

namespace OnvifLib
{
	/// <summary>
	/// A binding proxy: vtable +0, soap context +4, endpoint char* +8.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct MediaBinding { }

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct ImagingBinding { }

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct EventBinding { }

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct PullPointSubscriptionBinding { }

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	internal struct SubscriptionManagerBinding { }

	internal enum ns2__CapabilityCategory { }

	internal struct _ns8__SetVideoAnalyticsConfiguration { }
	internal struct _ns8__SetVideoAnalyticsConfigurationResponse { }
	internal struct _ns8__SetMetadataConfiguration { }
	internal struct _ns8__SetMetadataConfigurationResponse { }
	internal struct _ns8__GetVideoSourceConfigurationOptions { }
	internal struct _ns8__GetVideoSourceConfigurationOptionsResponse { }
	internal struct _ns8__GetVideoEncoderConfigurationOptions { }
	internal struct _ns8__GetVideoEncoderConfigurationOptionsResponse { }
	internal struct _ns8__GetAudioSourceConfigurationOptions { }
	internal struct _ns8__GetAudioSourceConfigurationOptionsResponse { }
	internal struct _ns8__GetAudioEncoderConfigurationOptions { }
	internal struct _ns8__GetAudioEncoderConfigurationOptionsResponse { }
	internal struct _ns8__GetMetadataConfigurationOptions { }
	internal struct _ns8__GetMetadataConfigurationOptionsResponse { }
	internal struct _ns8__GetStreamUri { }
	internal struct _ns8__GetStreamUriResponse { }
	internal struct _ns8__StartMulticastStreaming { }
	internal struct _ns8__StartMulticastStreamingResponse { }
	internal struct _ns8__StopMulticastStreaming { }
	internal struct _ns8__StopMulticastStreamingResponse { }
	internal struct _ns8__SetSynchronizationPoint { }
	internal struct _ns8__SetSynchronizationPointResponse { }
	internal struct _ns8__GetSnapshotUri { }
	internal struct _ns8__GetSnapshotUriResponse { }
	internal struct _ns12__GetImagingSettings { }
	internal struct _ns12__GetImagingSettingsResponse { }
	internal struct _ns12__SetImagingSettings { }
	internal struct _ns12__SetImagingSettingsResponse { }
	internal struct _ns12__GetOptions { }
	internal struct _ns12__GetOptionsResponse { }
	internal struct _ns12__Move { }
	internal struct _ns12__MoveResponse { }
	internal struct _ns12__Stop { }
	internal struct _ns12__StopResponse { }
	internal struct _ns12__GetStatus { }
	internal struct _ns12__GetStatusResponse { }
	internal struct _ns12__GetMoveOptions { }
	internal struct _ns12__GetMoveOptionsResponse { }
	internal struct _ns13__CreatePullPointSubscription { }
	internal struct _ns13__CreatePullPointSubscriptionResponse { }
	internal struct _ns13__GetEventProperties { }
	internal struct _ns13__GetEventPropertiesResponse { }
	internal struct _ns13__PullMessages { }
	internal struct _ns13__PullMessagesResponse { }
	internal struct _ns13__SetSynchronizationPoint { }
	internal struct _ns13__SetSynchronizationPointResponse { }
	internal struct _ns4__Renew { }
	internal struct _ns4__RenewResponse { }
	internal struct _ns4__Unsubscribe { }
	internal struct _ns4__UnsubscribeResponse { }
}

partial class Module1
{
	internal const string Media = "http://www.onvif.org/ver10/media/wsdl";
	internal const string Imaging = "http://www.onvif.org/ver20/imaging/wsdl";
	internal const string Events = "http://www.onvif.org/ver10/events/wsdl";
	internal const string Notification = "http://docs.oasis-open.org/wsn/b-2";

	/// <summary>
	/// Posts the empty operation to the endpoint and returns the answer; throws WebException when the
	/// answer is an HTTP error or nothing answers.
	/// </summary>
	internal static string SoapPost(string endpoint, string ns, string operation)
	{
		using (WebClient client = new WebClient())
		{
			client.Headers[HttpRequestHeader.ContentType] = "application/soap+xml; charset=utf-8";
			return client.UploadString(endpoint, "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://www.w3.org/2003/05/soap-envelope\"><SOAP-ENV:Body><op:"
				+ operation + " xmlns:op=\"" + ns + "\"/></SOAP-ENV:Body></SOAP-ENV:Envelope>");
		}
	}

	/// <summary>
	/// The soap context, the action, and the request and response structs are all ignored. The
	/// operation element goes out empty and nothing is read back into the response struct, where
	/// gSOAP would serialize the request fields and fill the response struct from the answer.
	/// </summary>
	static unsafe int SoapCall(int endpoint, string ns, string operation)
	{
		string answer;
		try
		{
			answer = SoapPost(new string((sbyte*)endpoint), ns, operation);
		}
		catch (WebException e)
		{
			return e.Response == null ? 28 : 12;
		}
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(answer);
		}
		catch (XmlException)
		{
			return 12;
		}
		XmlNode body = doc.DocumentElement["Body", "http://www.w3.org/2003/05/soap-envelope"];
		XmlNode element = body == null ? null : body.FirstChild;
		// Only the first child of the Body decides success. Its local name must be the operation
		// plus "Response" and its namespace must be the operation's own; the answer's content is
		// otherwise dropped.
		return element != null && element.LocalName == operation + "Response" && element.NamespaceURI == ns ? 0 : 12;
	}

	internal static unsafe int soap_call___ns8__SetVideoAnalyticsConfiguration(uint soap, int endpoint, int action, _ns8__SetVideoAnalyticsConfiguration* request, _ns8__SetVideoAnalyticsConfigurationResponse* response) { return SoapCall(endpoint, Media, "SetVideoAnalyticsConfiguration"); }
	internal static unsafe int soap_call___ns8__SetMetadataConfiguration(uint soap, int endpoint, int action, _ns8__SetMetadataConfiguration* request, _ns8__SetMetadataConfigurationResponse* response) { return SoapCall(endpoint, Media, "SetMetadataConfiguration"); }
	internal static unsafe int soap_call___ns8__GetVideoSourceConfigurationOptions(uint soap, int endpoint, int action, _ns8__GetVideoSourceConfigurationOptions* request, _ns8__GetVideoSourceConfigurationOptionsResponse* response) { return SoapCall(endpoint, Media, "GetVideoSourceConfigurationOptions"); }
	internal static unsafe int soap_call___ns8__GetVideoEncoderConfigurationOptions(uint soap, int endpoint, int action, _ns8__GetVideoEncoderConfigurationOptions* request, _ns8__GetVideoEncoderConfigurationOptionsResponse* response) { return SoapCall(endpoint, Media, "GetVideoEncoderConfigurationOptions"); }
	internal static unsafe int soap_call___ns8__GetAudioSourceConfigurationOptions(uint soap, int endpoint, int action, _ns8__GetAudioSourceConfigurationOptions* request, _ns8__GetAudioSourceConfigurationOptionsResponse* response) { return SoapCall(endpoint, Media, "GetAudioSourceConfigurationOptions"); }
	internal static unsafe int soap_call___ns8__GetAudioEncoderConfigurationOptions(uint soap, int endpoint, int action, _ns8__GetAudioEncoderConfigurationOptions* request, _ns8__GetAudioEncoderConfigurationOptionsResponse* response) { return SoapCall(endpoint, Media, "GetAudioEncoderConfigurationOptions"); }
	internal static unsafe int soap_call___ns8__GetMetadataConfigurationOptions(uint soap, int endpoint, int action, _ns8__GetMetadataConfigurationOptions* request, _ns8__GetMetadataConfigurationOptionsResponse* response) { return SoapCall(endpoint, Media, "GetMetadataConfigurationOptions"); }
	internal static unsafe int soap_call___ns8__GetStreamUri(uint soap, int endpoint, int action, _ns8__GetStreamUri* request, _ns8__GetStreamUriResponse* response) { return SoapCall(endpoint, Media, "GetStreamUri"); }
	internal static unsafe int soap_call___ns8__StartMulticastStreaming(uint soap, int endpoint, int action, _ns8__StartMulticastStreaming* request, _ns8__StartMulticastStreamingResponse* response) { return SoapCall(endpoint, Media, "StartMulticastStreaming"); }
	internal static unsafe int soap_call___ns8__StopMulticastStreaming(uint soap, int endpoint, int action, _ns8__StopMulticastStreaming* request, _ns8__StopMulticastStreamingResponse* response) { return SoapCall(endpoint, Media, "StopMulticastStreaming"); }
	internal static unsafe int soap_call___ns8__SetSynchronizationPoint(uint soap, int endpoint, int action, _ns8__SetSynchronizationPoint* request, _ns8__SetSynchronizationPointResponse* response) { return SoapCall(endpoint, Media, "SetSynchronizationPoint"); }
	internal static unsafe int soap_call___ns8__GetSnapshotUri(uint soap, int endpoint, int action, _ns8__GetSnapshotUri* request, _ns8__GetSnapshotUriResponse* response) { return SoapCall(endpoint, Media, "GetSnapshotUri"); }
	internal static unsafe int soap_call___ns12__GetImagingSettings(uint soap, int endpoint, int action, _ns12__GetImagingSettings* request, _ns12__GetImagingSettingsResponse* response) { return SoapCall(endpoint, Imaging, "GetImagingSettings"); }
	internal static unsafe int soap_call___ns12__SetImagingSettings(uint soap, int endpoint, int action, _ns12__SetImagingSettings* request, _ns12__SetImagingSettingsResponse* response) { return SoapCall(endpoint, Imaging, "SetImagingSettings"); }
	internal static unsafe int soap_call___ns12__GetOptions(uint soap, int endpoint, int action, _ns12__GetOptions* request, _ns12__GetOptionsResponse* response) { return SoapCall(endpoint, Imaging, "GetOptions"); }
	internal static unsafe int soap_call___ns12__Move(uint soap, int endpoint, int action, _ns12__Move* request, _ns12__MoveResponse* response) { return SoapCall(endpoint, Imaging, "Move"); }
	internal static unsafe int soap_call___ns12__Stop(uint soap, int endpoint, int action, _ns12__Stop* request, _ns12__StopResponse* response) { return SoapCall(endpoint, Imaging, "Stop"); }
	internal static unsafe int soap_call___ns12__GetStatus(uint soap, int endpoint, int action, _ns12__GetStatus* request, _ns12__GetStatusResponse* response) { return SoapCall(endpoint, Imaging, "GetStatus"); }
	internal static unsafe int soap_call___ns12__GetMoveOptions(uint soap, int endpoint, int action, _ns12__GetMoveOptions* request, _ns12__GetMoveOptionsResponse* response) { return SoapCall(endpoint, Imaging, "GetMoveOptions"); }
	internal static unsafe int soap_call___ns21__CreatePullPointSubscription(uint soap, int endpoint, int action, _ns13__CreatePullPointSubscription* request, _ns13__CreatePullPointSubscriptionResponse* response) { return SoapCall(endpoint, Events, "CreatePullPointSubscription"); }
	internal static unsafe int soap_call___ns21__GetEventProperties(uint soap, int endpoint, int action, _ns13__GetEventProperties* request, _ns13__GetEventPropertiesResponse* response) { return SoapCall(endpoint, Events, "GetEventProperties"); }
	internal static unsafe int soap_call___ns20__PullMessages(uint soap, int endpoint, int action, _ns13__PullMessages* request, _ns13__PullMessagesResponse* response) { return SoapCall(endpoint, Events, "PullMessages"); }
	internal static unsafe int soap_call___ns20__SetSynchronizationPoint(uint soap, int endpoint, int action, _ns13__SetSynchronizationPoint* request, _ns13__SetSynchronizationPointResponse* response) { return SoapCall(endpoint, Events, "SetSynchronizationPoint"); }
	internal static unsafe int soap_call___ns22__Renew(uint soap, int endpoint, int action, _ns4__Renew* request, _ns4__RenewResponse* response) { return SoapCall(endpoint, Notification, "Renew"); }
	internal static unsafe int soap_call___ns22__Unsubscribe(uint soap, int endpoint, int action, _ns4__Unsubscribe* request, _ns4__UnsubscribeResponse* response) { return SoapCall(endpoint, Notification, "Unsubscribe"); }
}
