// Stand-in for Google Universal Analytics for Unity, not rebuilt here: each hit is printed and kept in gua.Hits
// (cleared when the engine stand-in resets), nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
	public static readonly Tracker gua = new Tracker();

	static Analytics()
	{
		Host.Resetting += gua.Hits.Clear;
	}

	public class Tracker
	{
		/// <summary>Each hit as printed: `analytics event Category/Action/Label/Value`, `analytics metric 1 = 5`, ...</summary>
		public readonly List<string> Hits = new List<string>();

		public void sendEventHit(string category, string action, string label, int value)
		{
			Hit("event " + category + "/" + action + "/" + label + "/" + value);
		}

		public void addCustomMetric(int index, int value)
		{
			Hit("metric " + index + " = " + value);
		}

		public void addCustomDimension(int index, string value)
		{
			Hit("dimension " + index + " = " + value);
		}

		void Hit(string hit)
		{
			hit = "analytics " + hit;
			Debug.Log(hit);
			Hits.Add(hit);
		}
	}
}
