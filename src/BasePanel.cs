/*
 * Base for UI panels: Show activates the object, resets isClick to false and isSendEvent to true,
 * and plays an attached, enabled UIPanelTween; Hide only deactivates.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour
{
    protected bool isClick;
    protected bool isSendEvent;

    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
        isClick = false;
        isSendEvent = true;
        UIPanelTween panelTween = GetComponent<UIPanelTween>();
        if (panelTween != null && panelTween.TweenEnabled)
            panelTween.Play();
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
