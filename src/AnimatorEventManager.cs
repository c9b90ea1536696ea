using UnityEngine;

/// <summary>
/// Receives the driver animations' events; nothing in this project names one.
/// </summary>
public class AnimatorEventManager : MonoBehaviour
{
}
