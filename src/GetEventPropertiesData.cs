/*
 * Turns a GetEventProperties SOAP response into MessageSignature entries, one for each topic whose
 * path ends in a MessageDescription. ReadAndParseResponse loads the whole reader into an
 * XPathDocument and finds the first TopicSet. For each child of that TopicSet it walks down a
 * topic path, then reads the description's IsProperty flag and the Name of its Source, Key and
 * Data SimpleItem. Any SystemException, including one from a missing TopicSet, is logged through
 * ODS_BASIC with fields read from pDbg and gives null. A response with no signatures also gives
 * null; otherwise the list is exposed through Signatures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

	internal class GetEventPropertiesData
	{
		List<MessageSignature> signatures_;

		//*!
		// * @brief This function Reads and parses the Device's GetEventProperties response.
		// * @param soapResponseReader 
		// * @return GetEventPropertiesData
		// */		
		public static unsafe GetEventPropertiesData ReadAndParseResponse(TextReader soapResponseReader, s_DebugEntity* pDbg)
		{
			string keyName = null;
			string sourceName = null;
			string dataName = null;
			try
			{
				List<MessageSignature> signatures = new List<MessageSignature>();
				XPathDocument xpath_doc = new XPathDocument(soapResponseReader);
				XPathNavigator xpathNavigator = xpath_doc.CreateNavigator();
				xpathNavigator.MoveToFollowing(XPathNodeType.Element);
				XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xpathNavigator.NameTable);
				xmlNamespaceManager.AddNamespace("_ns1", "http://www.onvif.org/ver10/events/wsdl");
				xmlNamespaceManager.AddNamespace("_tns1", "http://www.onvif.org/ver10/topics");
				xmlNamespaceManager.AddNamespace("_tnsitx", "http://www.itxsecurity.com/onvif/event0/topics");
				xmlNamespaceManager.AddNamespace("_ns6", "http://docs.oasis-open.org/wsn/b-2");
				xmlNamespaceManager.AddNamespace("_ns7", "http://docs.oasis-open.org/wsn/t-1");
				xmlNamespaceManager.AddNamespace("_ns8", "http://www.onvif.org/ver10/schema");
				// Only direct children of TopicSet start a path. Without a TopicSet this
				// SelectSingleNode gives null, and the call on it throws into the catch.
				IEnumerator enumerator = xpathNavigator.SelectSingleNode("//_ns7:TopicSet", xmlNamespaceManager).Select("./*", xmlNamespaceManager).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						XPathNavigator element = (XPathNavigator)enumerator.Current;
						List<MessageTopic> topicPath = new List<MessageTopic>();
						// The walk follows only the first child element at each level and goes on
						// while that child has topic="true" in the t-1 namespace. For TopicSet >
						// Device > Trigger(topic=true) > MessageDescription, the path is [Device,
						// Trigger] and element ends on MessageDescription.
						for (;;)
						{
							topicPath.Add(new MessageTopic(element.NamespaceURI, element.LocalName));
							// An element with no child gives null here, which ends the path, and
							// the topic is skipped as one without a MessageDescription.
							element = element.SelectSingleNode("./*");
							if (element == null || element.GetAttribute("topic", "http://docs.oasis-open.org/wsn/t-1") != "true")
							{
								break;
							}
						}
						if (element == null || element.LocalName != "MessageDescription")
						{
							Module1.ODS_BASIC(1U, "GetEventPropertiesData::ReadAndParseResponse - No MessageDescription\n", *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
						}
						else
						{
							// The names are declared outside the loop and each is set only when
							// its SimpleItem exists. Without this reset, a topic with no Key would
							// keep the previous topic's key name.
							keyName = sourceName = dataName = null;
							string attribute = element.GetAttribute("IsProperty", "");
							// GetAttribute gives an empty string for a missing attribute, so only
							// the exact text "true" marks a property.
							bool isProperty = attribute != null && attribute == "true";
							XPathNavigator sourceNavigator = element.SelectSingleNode("_ns8:Source/_ns8:SimpleItem", xmlNamespaceManager);
							if (sourceNavigator != null)
							{
								sourceName = sourceNavigator.GetAttribute("Name", "");
							}
							XPathNavigator keyNavigator = element.SelectSingleNode("_ns8:Key/_ns8:SimpleItem", xmlNamespaceManager);
							if (keyNavigator != null)
							{
								keyName = keyNavigator.GetAttribute("Name", "");
							}
							XPathNavigator dataNavigator = element.SelectSingleNode("_ns8:Data/_ns8:SimpleItem", xmlNamespaceManager);
							if (dataNavigator != null)
							{
								dataName = dataNavigator.GetAttribute("Name", "");
							}
							signatures.Add(new MessageSignature(topicPath, isProperty, sourceName, keyName, dataName));
						}
					}
				}
				finally
				{
					// The enumerator is disposed even when parsing throws part way through.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// An empty TopicSet, or one with no usable descriptions, returns null just as a
				// failure does.
				if (signatures.Count > 0)
				{
					GetEventPropertiesData result = new GetEventPropertiesData();
					result.signatures_ = signatures;
					return result;
				}
			}
			catch (SystemException exception)
			{
				Module1.ODS_BASIC(1U, "GetEventPropertiesData::ReadAndParseResponse - Exception:" + exception.Message + "\n", *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
			}
			return null;
		}

		public List<MessageSignature> Signatures
		{
			get
			{
				return this.signatures_;
			}
		}

		public GetEventPropertiesData()
		{
		}
	}
