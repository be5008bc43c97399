/*
 * Checks how a GetEventProperties answer is parsed into one MessageSignature per described topic,
 * how an EventMessage is matched against a signature, and when two MessageProducers are equal. It
 * also checks the PullMessages request that BuildPullMessagesSoap writes. Signatures are parsed
 * from a canned SOAP answer through a debug entity from Native.Debug. Failures show up as a null
 * result plus a line on standard error rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Xunit;

public unsafe class EventTests
{
	const string Topics = "http://www.onvif.org/ver10/topics";

	/// <summary>
	/// Three top-level topics are described. VideoSource/MotionAlarm is a property topic with
	/// Source, Key and Data items. RuleEngine is empty. Device/Trigger/Relay has only a Data item
	/// and no IsProperty attribute.
	/// </summary>
	const string Answer = @"<env:Envelope xmlns:env='http://www.w3.org/2003/05/soap-envelope' xmlns:tev='http://www.onvif.org/ver10/events/wsdl'
	    xmlns:wstop='http://docs.oasis-open.org/wsn/t-1' xmlns:tns1='http://www.onvif.org/ver10/topics' xmlns:tt='http://www.onvif.org/ver10/schema'>
	  <env:Body><tev:GetEventPropertiesResponse><wstop:TopicSet>
	    <tns1:VideoSource wstop:topic='true'><tns1:MotionAlarm wstop:topic='true'>
	      <tt:MessageDescription IsProperty='true'>
	        <tt:Source><tt:SimpleItem Name='Source' Type='tt:ReferenceToken'/></tt:Source>
	        <tt:Key><tt:SimpleItem Name='Channel' Type='xs:int'/></tt:Key>
	        <tt:Data><tt:SimpleItem Name='State' Type='xs:boolean'/></tt:Data>
	      </tt:MessageDescription></tns1:MotionAlarm></tns1:VideoSource>
	    <tns1:RuleEngine/>
	    <tns1:Device wstop:topic='true'><tns1:Trigger wstop:topic='true'><tns1:Relay wstop:topic='true'>
	      <tt:MessageDescription><tt:Data><tt:SimpleItem Name='LogicalState' Type='xs:string'/></tt:Data></tt:MessageDescription>
	    </tns1:Relay></tns1:Trigger></tns1:Device>
	  </wstop:TopicSet></tev:GetEventPropertiesResponse></env:Body></env:Envelope>";

	/// <summary>
	/// Builds a topic path with one MessageTopic per name, all in the topics namespace, for
	/// comparison with parsed paths.
	/// </summary>
	static List<MessageTopic> Path(params string[] names)
	{
		return new List<string>(names).ConvertAll(name => new MessageTopic(Topics, name));
	}

	[Fact]
	public void GetEventPropertiesGivesOneSignatureForEachTopic()
	{
		List<MessageSignature> signatures = GetEventPropertiesData.ReadAndParseResponse(new StringReader(Answer), Native.Debug()).Signatures;

		// The RuleEngine topic has no child: it is skipped, and the topics around it still count.
		Assert.Equal(2, signatures.Count);
		// Signatures come back in document order, so the motion topic is first and the relay topic
		// second.
		MessageSignature motion = signatures[0], relay = signatures[1];
		Assert.True(Module1.AreTopicPathsEqual(Path("VideoSource", "MotionAlarm"), motion.TopicPath));
		Assert.True(motion.IsProperty);
		// Each name is the Name attribute of the SimpleItem under Source, Key and Data
		// respectively.
		Assert.Equal(new[] { "Source", "Channel", "State" }, new[] { motion.SourceName, motion.KeyName, motion.DataName });
		Assert.True(Module1.AreTopicPathsEqual(Path("Device", "Trigger", "Relay"), relay.TopicPath));
		// The relay's MessageDescription carries no IsProperty attribute, and it reads as false.
		Assert.False(relay.IsProperty);
		// The second topic has no Source or Key: its names stay null, not the first topic's.
		Assert.Null(relay.SourceName);
		Assert.Null(relay.KeyName);
		Assert.Equal("LogicalState", relay.DataName);
	}

	[Fact]
	public void AnAnswerWithoutTopicSetIsNullAndLogged()
	{
		// Starts at null so the assertion checks the value assigned inside the lambda, not a
		// leftover.
		GetEventPropertiesData parsed = null;
		// A Body without a TopicSet makes ReadAndParseResponse catch its own exception. It returns
		// null and logs a line prefixed with the debug entity's name.
		string log = Log.StdErr(() => parsed = GetEventPropertiesData.ReadAndParseResponse(
			new StringReader("<env:Envelope xmlns:env='http://www.w3.org/2003/05/soap-envelope'><env:Body/></env:Envelope>"), Native.Debug()));

		Assert.Null(parsed);
		Assert.StartsWith("test: GetEventPropertiesData::ReadAndParseResponse - Exception:", log);
	}

	[Fact]
	public void AMessageIsOfTheSignatureWithItsTopicAndNames()
	{
		// The source is passed as a boxed KeyValuePair of name and value. The key slot is null.
		ValueType source = new KeyValuePair<string, string>("Source", "vs1");
		EventMessage message = new EventMessage(DateTime.UtcNow, "Changed", new MessageProducer(Path("VideoSource", "MotionAlarm"), source, null, "State"), "true");

		// A match needs the same topic path, source name, key name and data name; each following
		// assertion changes just one of these.
		Assert.True(message.OfSignature(new MessageSignature(Path("VideoSource", "MotionAlarm"), true, "Source", null, "State")));
		Assert.False(message.OfSignature(new MessageSignature(Path("VideoSource", "Tamper"), true, "Source", null, "State")));
		// A path that is only a prefix of the message's topic path does not match.
		Assert.False(message.OfSignature(new MessageSignature(Path("VideoSource"), true, "Source", null, "State")));
		Assert.False(message.OfSignature(new MessageSignature(Path("VideoSource", "MotionAlarm"), true, null, null, "State")));
		// The signature names a key, "Channel", but the message has none; null and a name count as
		// different.
		Assert.False(message.OfSignature(new MessageSignature(Path("VideoSource", "MotionAlarm"), true, "Source", "Channel", "State")));
		Assert.False(message.OfSignature(new MessageSignature(Path("VideoSource", "MotionAlarm"), true, "Source", null, "Level")));
		// Producers are equal by topic, source and key values, and data name.
		Assert.True(message.Producer.Equals(new MessageProducer(Path("VideoSource", "MotionAlarm"), new KeyValuePair<string, string>("Source", "vs1"), null, "State")));
		// Only the source value differs ("vs2" for "vs1"), and that alone makes the producers
		// unequal.
		Assert.False(message.Producer.Equals(new MessageProducer(Path("VideoSource", "MotionAlarm"), new KeyValuePair<string, string>("Source", "vs2"), null, "State")));
	}

	[Fact]
	public void ThePullMessagesRequestCarriesAddressTimeoutAndLimit()
	{
		XmlDocument request = new XmlDocument();
		// The address goes into the WS-Addressing To header. The timeout of 10 seconds is written
		// as the xs:duration PT10S, and the limit 5 goes into MessageLimit.
		request.LoadXml(Module1.BuildPullMessagesSoap("http://127.0.0.1:8080/pull", "<wsa:ReferenceParameters/>", 10, 5));
		XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
		names.AddNamespace("e", "http://www.w3.org/2003/05/soap-envelope");
		// The request's addressing namespace is the 2004/08 WS-Addressing one, so the prefix must
		// be mapped to that URI for the path to find To.
		names.AddNamespace("wsa", "http://schemas.xmlsoap.org/ws/2004/08/addressing");
		names.AddNamespace("tev", "http://www.onvif.org/ver10/events/wsdl");

		Assert.Equal("http://127.0.0.1:8080/pull", request.SelectSingleNode("/e:Envelope/e:Header/wsa:To", names).InnerText);
		Assert.Equal("PT10S", request.SelectSingleNode("/e:Envelope/e:Body/tev:PullMessages/tev:Timeout", names).InnerText);
		Assert.Equal("5", request.SelectSingleNode("/e:Envelope/e:Body/tev:PullMessages/tev:MessageLimit", names).InnerText);
	}
}
