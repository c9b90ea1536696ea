using System;
using System.Collections.Generic;

/// <summary>
/// Opens and closes the panels, its children named after PanelType, as a stack.
/// </summary>
public class UIManager : MonoSingletonBase<UIManager>
{
    private readonly Stack<BasePanel> panelStack = new Stack<BasePanel>();
    private bool isInit = false;

    private BasePanel GetPanel(PanelType type)
    {
        return transform.Find(type.ToString()).GetComponent<BasePanel>();
    }

    public void ShowPanel(PanelType type)
    {
        // Every panel is initialized once before the first one shows, so the red points are right
        // from the start.
        if (!isInit)
        {
            isInit = true;
            foreach (PanelType panelType in Enum.GetValues(typeof(PanelType)))
                GetPanel(panelType).Init();
        }
        BasePanel panel = GetPanel(type);
        if (panelStack.Contains(panel))
        {
            while (panelStack.Peek() != panel)
                panelStack.Pop().Hide();
        }
        else
        {
            if (panelStack.Count > 0)
                panelStack.Peek().Hide();
            panelStack.Push(panel);
        }
        panel.Show();
    }

    public void HidePanel()
    {
        panelStack.Pop().Hide();
        panelStack.Peek().Show();
    }
}
