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
			string text = null;
			string text2 = null;
			string name = null;
			try
			{
				List<MessageSignature> list = new List<MessageSignature>();
				XPathDocument xpath_doc = new XPathDocument(soapResponseReader);
				XPathNavigator xpathNavigator = xpath_doc.CreateNavigator();
				// Moves to the root element so the namespace manager can share the navigator's
				// name table.
				xpathNavigator.MoveToFollowing(XPathNodeType.Element);
				XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xpathNavigator.NameTable);
				xmlNamespaceManager.AddNamespace("_ns1", "http://www.onvif.org/ver10/events/wsdl");
				xmlNamespaceManager.AddNamespace("_tns1", "http://www.onvif.org/ver10/topics");
				xmlNamespaceManager.AddNamespace("_tnsitx", "http://www.itxsecurity.com/onvif/event0/topics");
				xmlNamespaceManager.AddNamespace("_ns6", "http://docs.oasis-open.org/wsn/b-2");
				xmlNamespaceManager.AddNamespace("_ns7", "http://docs.oasis-open.org/wsn/t-1");
				xmlNamespaceManager.AddNamespace("_ns8", "http://www.onvif.org/ver10/schema");
				// A response without a TopicSet makes this call throw, which ends in the catch and
				// a null result.
				IEnumerator enumerator = xpathNavigator.SelectSingleNode("//_ns7:TopicSet", xmlNamespaceManager).Select("./*", xmlNamespaceManager).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						XPathNavigator xpathNavigator2 = (XPathNavigator)enumerator.Current;
						List<MessageTopic> list2 = new List<MessageTopic>();
						// Follows the first child down while it carries topic="true" in the t-1
						// namespace, and each element passed becomes one topic. For Root, then
						// Child with topic="true", then MessageDescription, the path is [Root,
						// Child].
						for (;;)
						{
							MessageTopic item = new MessageTopic(xpathNavigator2.NamespaceURI, xpathNavigator2.LocalName);
							list2.Add(item);
							// An element with no child gives null here, which ends the path, and
							// the topic is skipped as one without a MessageDescription.
							xpathNavigator2 = xpathNavigator2.SelectSingleNode("./*");
							if (xpathNavigator2 == null || xpathNavigator2.GetAttribute("topic", "http://docs.oasis-open.org/wsn/t-1") != "true")
							{
								break;
							}
						}
						if (xpathNavigator2 == null || xpathNavigator2.LocalName != "MessageDescription")
						{
							Module1.ODS_BASIC(1U, "GetEventPropertiesData::ReadAndParseResponse - No MessageDescription\n", *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
						}
						else
						{
							text = text2 = name = null;
							string attribute = xpathNavigator2.GetAttribute("IsProperty", "");
							// Only the exact text "true" marks a property. A missing attribute
							// reads as empty and does not.
							bool flag = attribute != null && attribute == "true";
							// Only the first SimpleItem under each of Source, Key and Data is
							// used.
							XPathNavigator xpathNavigator4 = xpathNavigator2.SelectSingleNode("_ns8:Source/_ns8:SimpleItem", xmlNamespaceManager);
							if (xpathNavigator4 != null)
							{
								text2 = xpathNavigator4.GetAttribute("Name", "");
							}
							XPathNavigator keyNavigator = xpathNavigator2.SelectSingleNode("_ns8:Key/_ns8:SimpleItem", xmlNamespaceManager);
							if (keyNavigator != null)
							{
								text = keyNavigator.GetAttribute("Name", "");
							}
							XPathNavigator xpathNavigator5 = xpathNavigator2.SelectSingleNode("_ns8:Data/_ns8:SimpleItem", xmlNamespaceManager);
							if (xpathNavigator5 != null)
							{
								name = xpathNavigator5.GetAttribute("Name", "");
							}
							MessageSignature item2 = new MessageSignature(list2, flag, text2, text, name);
							list.Add(item2);
						}
					}
				}
				finally
				{
					IDisposable enumerator2 = enumerator as IDisposable;
					if (enumerator2 != null)
					{
						enumerator2.Dispose();
					}
				}
				// An empty signature list gives null rather than an empty result.
				if (list.Count > 0)
				{
					GetEventPropertiesData getEventPropertiesData = new GetEventPropertiesData();
					getEventPropertiesData.signatures_ = list;
					return getEventPropertiesData;
				}
			}
			catch (SystemException value)
			{
				Module1.ODS_BASIC(1U, string.Concat(new object[]
				{
					"GetEventPropertiesData::ReadAndParseResponse - Exception:",
					value.Message,
					"\n"
				}), *(int*)pDbg, (uint)*(int*)((byte*)pDbg + 4), *(int*)((byte*)pDbg + 8), (sbyte*)((byte*)pDbg + 12));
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
