/*
 * Resets the engine and sets every mutable static field of the game's types to null, then builds
 * the scene again, so each test gets a fresh scene in one process. Tests run one at a time because
 * all of this state is shared.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player afresh in this process: a new scene, a new player with no saved data.
/// </summary>
static class Game
{
    public static string Start()
    {
        Engine.Reset();
        foreach (var type in typeof(GameStart).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            for (var t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
        return Player.Load();
    }

    public static T Panel<T>()
    {
        return UIManager.Instance.transform.Find(typeof(T).Name).GetComponent<T>();
    }

    public static string Run(params string[] commands)
    {
        string screen = null;
        foreach (var command in commands) screen = Player.Run(command);
        return screen;
    }
}
