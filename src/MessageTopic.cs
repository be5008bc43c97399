/// <summary>
/// Pairs one topic level's namespace URI with its local name.
/// </summary>
internal class MessageTopic
{
	public string ns_;
	public string name_;

	public MessageTopic(string topicNS, string topicName)
	{
		this.ns_ = topicNS;
		this.name_ = topicName;
	}

}
