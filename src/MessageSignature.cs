/*
 * Records what a topic's MessageDescription declares: its topic path, whether it is a property,
 * and the names of its Source, Key and Data items, any of which may be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal class MessageSignature
{
	List<MessageTopic> topicPath_;
	bool isProperty_;
	string sourceName_;
	string keyName_;
	string dataName_;

	public MessageSignature(List<MessageTopic> fullTopic, [MarshalAs(UnmanagedType.U1)] bool isProperty, string sourceName, string keyName, string dataName)
	{
		// The list is stored as given, so later changes the caller makes to it show through
		// TopicPath.
		this.topicPath_ = fullTopic;
		this.isProperty_ = isProperty;
		this.sourceName_ = sourceName;
		this.keyName_ = keyName;
		this.dataName_ = dataName;
	}


	public Boolean IsProperty
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return isProperty_;
		}
	}

	public List<MessageTopic> TopicPath
	{
		get
		{
			return this.topicPath_;
		}
	}

	public String SourceName
	{
		get
		{
			return this.sourceName_;
		}
	}

	public String KeyName
	{
		get
		{
			return this.keyName_;
		}
	}

	public String DataName
	{
		get
		{
			return this.dataName_;
		}
	}
}
