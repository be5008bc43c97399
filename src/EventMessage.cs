/*
 * Holds one parsed event message, fixed at construction: its UTC time, property operation,
 * producing MessageProducer and data value. OfSignature hands the match to that producer.
 */
using System;
using System.Runtime.InteropServices;

internal class EventMessage
{
	DateTime utcTime_;
	string propertyOperation_;

	MessageProducer producer_;

	string dataValue_;

	public EventMessage(DateTime utcTime, string propertyOperation, MessageProducer producer, string dataValue)
	{
		this.utcTime_ = utcTime;
		this.propertyOperation_ = propertyOperation;
		this.producer_ = producer;
		this.dataValue_ = dataValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool OfSignature(MessageSignature s)
	{
		// Only the producer decides the match. The time, operation and data value play no part in
		// it.
		return producer_.OfSignature(s);
	}

	public MessageProducer Producer
	{
		get
		{
			return producer_;
		}
	}

	public String DataValue
	{
		get
		{
			return dataValue_;
		}
	}

	public String PropertyOperation
	{
		get
		{
			return propertyOperation_;
		}
	}

	public DateTime UtcTime
	{
		get
		{
			return utcTime_;
		}
	}
}
