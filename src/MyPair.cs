/// <summary>
/// Read-only pair: both values are set once in the constructor and never changed.
/// </summary>
internal class MyPair<T1, T2>
{
	T1 m_first;
	T2 m_second;

	/// T1 is for a class or struct Type. t1 is an instance of a struct or class.
	/// T2 is for a class or struct Type. t2 is an instance of a struct or class.
	public MyPair (T1 first, T2 second)
	{
		m_first = first;
		m_second = second;
	}

	public T1 First
	{
		get
		{
			return this.m_first;
		}
	}

	public T2 Second
	{
		get
		{
			return this.m_second;
		}
	}
}
