/*
 * Sends analytics events named after CollectEventType, with parameters passed as alternating key
 * and value strings.
 */
using System.Collections.Generic;

public enum CollectEventType
{
    RoleUnlock,
    New_Car,
    AD_UnLockNewCar,
    AD_UnLockNewCar_Click,
    AD_ForceShow,
    AD_Signin,
    AD_Signin_Click,
    Sign_Y,
    Sign_N,
}

/// <summary>
/// 数据统计
/// </summary>
public static class CollectInfoEvent
{
    public static void SendEvent(CollectEventType type, params string[] keyThenValue)
    {
        var parameters = new Dictionary<string, string>();
        // Pairs are read two at a time, so an odd trailing key is dropped and a repeated key keeps
        // its last value; ("a","1","b") sends a=1.
        for (int i = 0; i + 1 < keyThenValue.Length; i += 2)
            parameters[keyThenValue[i]] = keyThenValue[i + 1];
        AnalyticsSdk.LogEvent(type.ToString(), parameters);
    }
}
