// Stand-in for the analytics SDK: writes each event with its parameters to the console.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AnalyticsSdk
{
    public static void LogEvent(string eventName, IDictionary<string, string> parameters)
    {
        Debug.Log("event: " + eventName + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
    }
}
