using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the example host in a process of its own, so that every test starts as a fresh player.</summary>
static class Host
{
	public static string Run(params string[] commands)
	{
		return RunWith("", commands);
	}

	/// <summary>The commands typed into a host whose version server answers the version given.</summary>
	public static string RunWith(string version, params string[] commands)
	{
		return Start(version, null, commands);
	}

	/// <summary>The commands typed into a host that runs in the culture given, as a player's device does.</summary>
	public static string RunIn(string culture, params string[] commands)
	{
		return Start("", culture, commands);
	}

	static string Start(string version, string culture, string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(System.AppContext.BaseDirectory, "Example.dll") + "\" " + version)
		{ RedirectStandardInput = true, RedirectStandardOutput = true };
		if (culture != null) start.Environment["LC_ALL"] = culture;
		using (var p = Process.Start(start))
		{
			p.StandardInput.Write(string.Join("\n", commands) + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	/// <summary>Each show with what the commands since the last one printed, in order.</summary>
	public static string[] Shows(string output)
	{
		var shows = new List<string>();
		string current = "";
		bool listed = false;
		foreach (string line in output.Split('\n'))
		{
			if (listed && line.StartsWith("> ")) { shows.Add(current); current = ""; listed = false; }
			listed |= line == "> show";
			current += line + "\n";
		}
		if (listed) shows.Add(current);
		return shows.ToArray();
	}

	/// <summary>The object's line in a show, empty when it was not active.</summary>
	public static string Line(string show, string name)
	{
		return show.Split('\n').FirstOrDefault(l => l.StartsWith(name + " (")) ?? "";
	}
}
