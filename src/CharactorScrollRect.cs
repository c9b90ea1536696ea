/*
 * Sends the character strip's end of drag to CarSelectPanel for snapping, and finishes the
 * character guide if it is unfinished and at step 3.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class CharactorScrollRect : MonoBehaviour, IEndDragHandler
{
    public void OnEndDrag(PointerEventData data)
    {
        CarSelectPanel.Instance.CharactorScrollRectDragEnd();
        if (!PlayerData.Instance.IsFinishCharacterGuide && GuidePanel.Instance.charactorStep == 3)
        {
            GuidePanel.Instance.FinishCharactorGuide(); //完成一次滑动才显示使用按钮
        }
    }
}
