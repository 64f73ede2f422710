using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Runs the example host in a process of its own, so that every test starts a fresh player.</summary>
static class Host
{
	public static string Run(params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
		{ RedirectStandardInput = true, RedirectStandardOutput = true };
		using (var p = Process.Start(start))
		{
			p.StandardInput.Write(string.Join("\n", commands) + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
