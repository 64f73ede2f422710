// Stand-in for the level server: it keeps the published levels by their code in memory, and
// refuses while Application.internetReachability is NotReachable.
using System.Collections.Generic;
using UnityEngine;

public static class LevelServer
{
	static readonly Dictionary<string, byte[]> levels = new Dictionary<string, byte[]>();

	static bool Reachable() { return Application.internetReachability != NetworkReachability.NotReachable; }

	/// <summary>Publishes the level under its code; false when there is no connection.</summary>
	public static bool Upload(string code, byte[] data)
	{
		if (!Reachable()) return false;
		levels[code] = data;
		return true;
	}

	/// <summary>The published level of that code, or null when there is no connection or no such level.</summary>
	public static byte[] Download(string code)
	{
		byte[] data;
		return Reachable() && levels.TryGetValue(code, out data) ? data : null;
	}
}
