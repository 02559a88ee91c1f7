// Stand-in for the Unity Analytics service (UnityEngine.Analytics): prints each custom event.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string eventName, IDictionary<string, object> eventData = null)
        {
            var line = "Analytics: " + eventName;
            if (eventData != null)
                foreach (var kv in eventData) line += " " + kv.Key + "=" + kv.Value;
            EngineHost.Print(line);
            // Always Ok; Unity can return other AnalyticsResult values.
            return AnalyticsResult.Ok;
        }
    }
}
