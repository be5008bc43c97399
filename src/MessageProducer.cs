using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal class MessageProducer : IEquatable<MessageProducer>
{
	/// <summary>
	/// Full topic path of the producer that produced the message, where the
	///  first topic in the list is considered the root topic and the last 
	/// topic in the list considered the leaf topic.
	/// </summary>
	List<MessageTopic> topics_;

	/** The source of the producer's messages. **/
	ValueType source_;

	/** The key of the producer's messages. **/
	ValueType key_;

	/** The name of the top level "data" element of the messages. **/
	string dataName_;

	/// <summary>
	/// Generates an entry for which messages can be matched based on producer.
	/// </summary>
	/// <param name="topicPath"> Full topic path describing the message being produced, where the first topic in the list is the root topic and the last topic in the list is the leaf topic.</param>
	/// <param name="source"> Qualified value of the message Source element.</param>
	/// <param name="key"> Qualified value of the message Key element.</param>
	/// <param name="dataName">Qualified value of the data element.</param>
	public MessageProducer(List<MessageTopic> topicPath, ValueType source, ValueType key, String dataName)
	{
		// Copies the topic list, so later edits to the caller's list leave this producer
		// unchanged.
		this.topics_ = new List<MessageTopic>(topicPath);
		this.source_ = source;
		this.key_ = key;
		this.dataName_ = dataName;
	}

	//*!
	// * @brief This function compares two MessageProducer
	// * @param producer - an instance of class/struct to compare with "this" instance of the same class/struct
	// * @return Returns true if the two parameters compare equal and false if they do not compare equal
	// */
	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool Equals(MessageProducer producer)
	{
		// All four parts must match: topics through AreTopicPathsEqual, source and key through
		// AreValuesEqual, and the data name by ordinal string equality, where two nulls match.
		return Module1.AreTopicPathsEqual(this.topics_, producer.topics_) && 
			Module1.AreValuesEqual(this.source_, producer.source_) && 
			Module1.AreValuesEqual(this.key_, producer.key_) && 
			this.dataName_ == producer.dataName_;
	}

	/// <summary>
	/// A message is of a signature when its topic path is the signature's, and its source's and key's
	/// names (null when absent) and its data name are the signature's names.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool OfSignature(MessageSignature s)
	{
		return Module1.AreTopicPathsEqual(this.topics_, s.TopicPath) &&
			ItemName(this.source_) == s.SourceName &&
			ItemName(this.key_) == s.KeyName &&
			this.dataName_ == s.DataName;
	}

	/// The name of a Source or Key item, a boxed KeyValuePair of its Name and Value.
	static string ItemName(ValueType item)
	{
		return item == null ? null : ((KeyValuePair<string, string>)item).Key;
	}

	//*!
	// * @brief C# System.ValueType
	// * @return Returns this::Source, which is a C# class/struct
	// */
	public ValueType Source
	{
		get
		{
			return this.source_;
		}
	}

	//*!
	// * @brief C# System.ValueType
	// * @return Returns this::Key, which is a C# class/struct
	// */
	public ValueType Key
	{
		get
		{
			return this.key_;
		}
	}

	public String DataName
	{
		get
		{
			return this.dataName_;
		}
	}

	/// <summary>
	/// Returns the internal list, so changes made through it alter this producer and its equality.
	/// </summary>
	public List<MessageTopic> TopicPath
	{
		get
		{
			return this.topics_;
		}
	}
}
