/*
 * One driver slot in car selection, showing an animated model with lock, in-use, selected and
 * red-point markers. SetData must run first: it stores the id and adds and starts the
 * AnimatorManager that SetShow later uses. RefreshData reads ownership from
 * PlayerData.CharactorList, where driver id N is entry N-1 and 0 means not owned.
 */
using Ppt;
using UnityEngine;

public class CarSelectCharactorItem : MonoBehaviour
{
    public int charactorId;
    public Animator driverModel;
    public GameObject lockGO;
    public GameObject useGO;
    public GameObject selectGO;
    public GameObject redPoint;
    private AnimatorManager animatorManager;

    public void SetData(int id)
    {
        charactorId = id;
        animatorManager = driverModel.gameObject.AddComponent<AnimatorManager>();
        animatorManager.Init();
        animatorManager.Idle();
    }

    public void RefreshData()
    {
        lockGO.SetActive(PlayerData.Instance.CharactorList[charactorId - 1] == 0);
        useGO.SetActive(charactorId == PlayerData.Instance.CurCharactorId);
        redPoint.SetActive(CheckShowRedPoint());
    }

    /// <summary>
    /// A locked driver that the coins ("1") or gems ("2") can already pay for.
    /// </summary>
    public bool CheckShowRedPoint()
    {
        if (PlayerData.Instance.CharactorList[charactorId - 1] != 0)
            return false;
        // Types "3" (video) and "4" (sign-in) have no price to compare, so they never show a red
        // point.
        switch (RoleData.Instance.GetType(charactorId))
        {
            case "1":
                return PlayerData.Instance.Coin >= RoleData.Instance.GetNum(charactorId);
            case "2":
                return PlayerData.Instance.Jewel >= RoleData.Instance.GetNum(charactorId);
            default:
                return false;
        }
    }

    public void SetSelect(bool isSelect)
    {
        selectGO.SetActive(isSelect);
    }

    public void SetShow()
    {
        animatorManager.Show();
    }
}
