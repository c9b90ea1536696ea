/// <summary>
/// 选择场景; choosing a world belongs to the race, which is not in this project.
/// </summary>
public class SelectScenePanel : BasePanel
{
    public static SelectScenePanel Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CloseOnClick()
    {
        UIManager.Instance.HidePanel();
        AudioManager.Instance.PlaySound(SoundName.umenucl01);
    }
}
