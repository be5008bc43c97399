/*
 * Calls the ONVIF imaging service's GetOptions and GetImagingSettings over SOAP 1.2 and maps the
 * answers into plain classes. Both methods send the video source token wrapped in a request
 * element in the ver20 imaging namespace. Each reads back a single element, ImagingOptions or
 * ImagingSettings, which is deserialized into classes in the ver10 schema namespace.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace OnvifLib.Imaging
{
	/// <summary>
	/// Client of the ONVIF imaging service (ver20), over SOAP 1.2. Its Url and Credentials are set by
	/// the caller.
	/// </summary>
	[WebServiceBinding(Name = "ImagingBinding", Namespace = ImagingBinding.Wsdl)]
	public class ImagingBinding : SoapHttpClientProtocol
	{
		const string Wsdl = "http://www.onvif.org/ver20/imaging/wsdl";

		public ImagingBinding()
		{
			this.SoapVersion = SoapProtocolVersion.Soap12;
		}

		[SoapDocumentMethod(Wsdl + "/GetOptions", RequestNamespace = Wsdl, ResponseNamespace = Wsdl, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("ImagingOptions")]
		public ImagingOptions20 GetOptions(string VideoSourceToken)
		{
			// Invoke returns the return value first, then any out values, so index 0 is the
			// deserialized ImagingOptions element.
			return (ImagingOptions20)this.Invoke("GetOptions", new object[] { VideoSourceToken })[0];
		}

		[SoapDocumentMethod(Wsdl + "/GetImagingSettings", RequestNamespace = Wsdl, ResponseNamespace = Wsdl, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("ImagingSettings")]
		public ImagingSettings20 GetImagingSettings(string VideoSourceToken)
		{
			return (ImagingSettings20)this.Invoke("GetImagingSettings", new object[] { VideoSourceToken })[0];
		}
	}

	/// <summary>
	/// The namespace matches the tt-prefixed Min and Max elements that cameras send inside each
	/// range.
	/// </summary>
	[XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
	public class FloatRange
	{
		public float Min;
		public float Max;
	}

	/// <summary>
	/// The ranges a camera offers; a range it leaves out stays null.
	/// </summary>
	[XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
	public class ImagingOptions20
	{
		public FloatRange Brightness;
		public FloatRange ColorSaturation;
		public FloatRange Contrast;
	}

	[XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
	public class ImagingSettings20
	{
		/// <summary>
		/// If the answer leaves out an element, the serializer leaves that field at its default, 0.
		/// </summary>
		public float Brightness;
		public float ColorSaturation;
		public float Contrast;
	}
}
