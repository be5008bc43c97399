using System;
using System.Collections.Generic;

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
}
