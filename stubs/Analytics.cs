// Stand-in for the Google Analytics plugin: it sends nothing, it prints each event hit.
using UnityEngine;

public class Analytics
{
	public static Analytics gua = new Analytics();

	public void sendEventHit(string category, string action) { sendEventHit(category, action, null, -1); }

	public void sendEventHit(string category, string action, string label, int value)
	{
		Debug.Log("Analytics: event " + category + " / " + action + (label != null ? " / " + label : "") + (value >= 0 ? " = " + value : ""));
	}
}
