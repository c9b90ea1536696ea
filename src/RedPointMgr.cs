using System.Collections.Generic;

/// <summary>
/// The panels whose entry shows a red point.
/// </summary>
public class RedPointMgr : SingletonBase<RedPointMgr>
{
    private readonly HashSet<PanelType> redPoints = new HashSet<PanelType>();

    public void AddRedPoint(PanelType type)
    {
        redPoints.Add(type);
    }

    public void RemoveRedPoint(PanelType type)
    {
        redPoints.Remove(type);
    }

    public bool HasRedPoint(PanelType type)
    {
        return redPoints.Contains(type);
    }
}
