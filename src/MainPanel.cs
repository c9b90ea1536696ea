/*
 * The main menu panel: each Show sets the car-select and sign-in red points from RedPointMgr, its
 * buttons play the click sound and open panels through UIManager, and LevelOnClick loads the Game
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainPanel : BasePanel
{
    public static MainPanel Instance;

    public GameObject carSelectRedPoint;
    public GameObject signInRedPoint;
    public ParticleSystem coinPs;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Red points are read only here, so changes made while the menu stays open appear the next
    /// time it shows.
    /// </summary>
    public override void Show()
    {
        base.Show();
        carSelectRedPoint.SetActive(RedPointMgr.Instance.HasRedPoint(PanelType.CarSelectPanel));
        signInRedPoint.SetActive(RedPointMgr.Instance.HasRedPoint(PanelType.SignInPanel));
    }

    public void CarSelectOnClick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        UIManager.Instance.ShowPanel(PanelType.CarSelectPanel);
    }

    public void SignInOnClick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        UIManager.Instance.ShowPanel(PanelType.SignInPanel);
    }

    public void ExchangeCoinOnClick()
    {
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
        UIManager.Instance.ShowPanel(PanelType.ExchangeCoinPanel);
    }

    public void ShowCoinPs()
    {
        coinPs.Play();
    }

    /// <summary>
    /// 进入比赛
    /// </summary>
    public void LevelOnClick(bool isSound)
    {
        if (isSound)
            AudioManager.Instance.PlaySound(SoundName.umenucl01);
        // LoadScene's default single mode unloads the menu scene.
        SceneManager.LoadScene("Game");
    }
}
