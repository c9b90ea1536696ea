// Stand-in for PoolManager (PathologicalGames). The pool's prefabs live in the Unity scene, which is
// not here: Spawn makes a new object named as asked, holding the game's component of that name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool> { { "UIPool", new SpawnPool() } };
    }

    public class SpawnPool
    {
        public Transform Spawn(string prefabName)
        {
            var item = new GameObject(prefabName);
            item.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(prefabName)).First(t => t != null));
            return item.transform;
        }
    }
}
