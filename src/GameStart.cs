using Telretor;
using Telretor.Managers;
using UnityEngine;

/// <summary>
/// The start: sets up the Telretor managers, opens the main menu and passes pause and resume on.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        CameraManager.Initialize();
        ShadersManager.Initialize();
        TimesManager.Initialize();
        TweensManager.Initialize();
    }

    void Start()
    {
        UIManager.Instance.ShowPanel(PanelType.MainPanel);
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
            Events.ApplicationPaused?.Invoke(true);
        else
            Events.ApplicationResumed?.Invoke();
    }
}
