using System;

public enum AdType
{
    UnlockCharactor,
    CarUpgrade,
    SignIn,
}

public enum AdPointType
{
    SignInStart,
    SignInEnd,
}

public class AdManager : MonoSingletonBase<AdManager>
{
    /// <summary>
    /// Plays a rewarded video; callback(result, isLoadFail) gives (false, true) when none is ready.
    /// </summary>
    public void PlayerAD(AdType type, Action<bool, bool> callback)
    {
        if (!AdNetwork.IsRewardedVideoReady())
        {
            callback(false, true);
            return;
        }
        AdNetwork.ShowRewardedVideo(type.ToString(), watched =>
        {
            PlayerData.Instance.DayAdCount++;
            callback(watched, false);
        });
    }

    public void SendPointType(AdPointType type)
    {
        AdNetwork.TrackPoint(type.ToString());
    }
}
