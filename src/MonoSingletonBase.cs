using UnityEngine;

/// <summary>
/// Component singleton: the one in the scene sets Instance in Awake; first use with none in the
/// scene makes a GameObject holding T.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
