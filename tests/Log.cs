using System;
using System.IO;
using Xunit;

// The ODS_BASIC tests read standard error, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Log
{
	/// <summary>What the action writes to standard error.</summary>
	public static string StdErr(Action action)
	{
		TextWriter saved = Console.Error;
		StringWriter captured = new StringWriter();
		Console.SetError(captured);
		try
		{
			action();
		}
		finally
		{
			Console.SetError(saved);
		}
		return captured.ToString();
	}
}
