// Stand-in for the Unity Analytics service (UnityEngine.Cloud.Analytics), not the service: nothing is
// sent anywhere; each call is kept in order in sent for a reader and printed.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static readonly List<string> sent = new List<string>();

		static void Keep(string call)
		{
			sent.Add(call);
			Debug.Log("Analytics: " + call);
		}

		public static void StartSDK(string projectId) => Keep("StartSDK " + projectId);

		public static void CustomEvent(string name, IDictionary<string, object> parameters = null) =>
			Keep("CustomEvent " + name + (parameters == null ? "" : " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value))));

		public static void Transaction(string productId, decimal amount, string currency) =>
			Keep("Transaction " + productId + " " + amount.ToString(CultureInfo.InvariantCulture) + " " + currency);
	}
}
