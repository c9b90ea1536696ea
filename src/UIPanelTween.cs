using DG.Tweening;
using UnityEngine;

/// <summary>
/// The pop a panel plays as it opens.
/// </summary>
public class UIPanelTween : MonoBehaviour
{
    public bool TweenEnabled = true;

    public void Play()
    {
        transform.localScale = Vector3.one * 0.8f;
        transform.DOScale(Vector3.one, 0.2f);
    }
}
