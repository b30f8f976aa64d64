// Stand-in for the analytics service (UnityEngine.Analytics): it records each event's name quietly.
using System.Collections.Generic;

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static readonly List<string> events = new List<string>();
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) => events.Add(customEventName);
	}
}
