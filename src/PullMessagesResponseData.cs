using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

// Data structure to hold parsed PullMessages Response
internal class PullMessagesResponseData
{
	/// <summary>
	/// The message list is stored as given, not copied, so later changes by the caller show
	/// through.
	/// </summary>
	public DateTime currentTime_;
	public DateTime terminationTime_;
	public List<EventMessage> messages_;

	///*!
	// * @brief Constructor for PullMessagesResponseData
	// * @param ct DateTime  
	// * @param tt TerminationTime  
	// * @param ms List<EventMessage> 
	// */
	public PullMessagesResponseData(DateTime ct, DateTime tt, List<EventMessage> ms)
	{
		this.currentTime_ = ct;
		this.terminationTime_ = tt;
		this.messages_ = ms;
	}

	//*!
	// * @brief This function Reads and parses the Device's PullMessages response.
	// * @param soapResponseReader 
	// * @return PullMessagesResponseData, or null for a malformed response
	// */
	public static unsafe PullMessagesResponseData ReadAndParseResponse(TextReader soapResponseReader, s_DebugEntity* pDbg)
	{
		try
		{
			XPathDocument xpath_doc = new XPathDocument(soapResponseReader);
			XPathNavigator xpathNavigator = xpath_doc.CreateNavigator();
			xpathNavigator.MoveToFollowing(XPathNodeType.Element);
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xpathNavigator.NameTable);
			xmlNamespaceManager.AddNamespace("_ns1", "http://www.onvif.org/ver10/events/wsdl");
			xmlNamespaceManager.AddNamespace("_ns6", "http://docs.oasis-open.org/wsn/b-2");
			xmlNamespaceManager.AddNamespace("_ns8", "http://www.onvif.org/ver10/schema");
			// A response without PullMessagesResponse, CurrentTime or TerminationTime throws here,
			// which ends in the catch and a null result.
			XPathNavigator response = xpathNavigator.SelectSingleNode("//_ns1:PullMessagesResponse", xmlNamespaceManager);
			DateTime currentTime = XmlConvert.ToDateTime(response.SelectSingleNode("_ns1:CurrentTime", xmlNamespaceManager).Value, XmlDateTimeSerializationMode.Utc);
			DateTime terminationTime = XmlConvert.ToDateTime(response.SelectSingleNode("_ns1:TerminationTime", xmlNamespaceManager).Value, XmlDateTimeSerializationMode.Utc);
			List<EventMessage> messages = new List<EventMessage>();
			foreach (XPathNavigator notification in response.Select("_ns6:NotificationMessage", xmlNamespaceManager))
			{
				// "tns1:A/B/C" gives one topic a level, each in the namespace of the last prefix
				// before it.
				XPathNavigator topic = notification.SelectSingleNode("_ns6:Topic", xmlNamespaceManager);
				List<MessageTopic> topicPath = new List<MessageTopic>();
				string topicNS = "";
				foreach (string level in topic.Value.Trim().Split('/'))
				{
					int colon = level.IndexOf(':');
					if (colon >= 0)
					{
						topicNS = topic.LookupNamespace(level.Substring(0, colon));
					}
					topicPath.Add(new MessageTopic(topicNS, level.Substring(colon + 1)));
				}
				// Only the first SimpleItem under each of Source, Key and Data is used.
				XPathNavigator message = notification.SelectSingleNode("_ns6:Message/_ns8:Message", xmlNamespaceManager);
				XPathNavigator data = message.SelectSingleNode("_ns8:Data/_ns8:SimpleItem", xmlNamespaceManager);
				MessageProducer producer = new MessageProducer(topicPath, SimpleItem(message, "_ns8:Source/_ns8:SimpleItem", xmlNamespaceManager),
					SimpleItem(message, "_ns8:Key/_ns8:SimpleItem", xmlNamespaceManager), data == null ? null : data.GetAttribute("Name", ""));
				DateTime utcTime = XmlConvert.ToDateTime(message.GetAttribute("UtcTime", ""), XmlDateTimeSerializationMode.Utc);
				messages.Add(new EventMessage(utcTime, message.GetAttribute("PropertyOperation", ""), producer, data == null ? null : data.GetAttribute("Value", "")));
			}
			return new PullMessagesResponseData(currentTime, terminationTime, messages);
		}
		catch (SystemException exception)
		{
			Module1.ODS_BASIC(1U, "PullMessagesResponseData::ReadAndParseResponse - Exception:" + exception.Message + "\n", *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
		}
		return null;
	}

	/// The item as a boxed KeyValuePair of its Name and Value, or null when there is none.
	static ValueType SimpleItem(XPathNavigator message, string path, XmlNamespaceManager xmlNamespaceManager)
	{
		XPathNavigator item = message.SelectSingleNode(path, xmlNamespaceManager);
		return item == null ? null : (ValueType)new KeyValuePair<string, string>(item.GetAttribute("Name", ""), item.GetAttribute("Value", ""));
	}
}
