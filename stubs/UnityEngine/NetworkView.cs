// Stand-in for the Unity engine's legacy networking (not rebuilt here): NetworkView. The game's lobby server is not
// rebuilt, so an RPC is only printed (`NetworkView RPC Name(args) -> Mode`) and kept in SentRPCs.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class NetworkView : Behaviour
	{
		public static List<string> SentRPCs = new List<string>();

		static NetworkView() { Host.Resetting += () => SentRPCs.Clear(); }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			string line = "NetworkView RPC " + name + "(" + string.Join(", ", args.Select(Format)) + ") -> " + mode;
			SentRPCs.Add(line);
			System.Console.Out.WriteLine(line);
		}

		static string Format(object a) => a switch
		{
			string s => s,
			IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
			_ => System.Convert.ToString(a, CultureInfo.InvariantCulture)
		};
	}
}
