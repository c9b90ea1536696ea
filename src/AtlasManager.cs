/*
 * Returns sprites from SpriteAtlases loaded from Resources/Atlas/<type name> on first request and
 * cached per AtlasType after that.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public enum AtlasType
{
    UIAtlas,
    CarAtlas,
}

public class AtlasManager : MonoSingletonBase<AtlasManager>
{
    private readonly Dictionary<AtlasType, SpriteAtlas> atlasDic = new Dictionary<AtlasType, SpriteAtlas>();

    public Sprite GetSprite(AtlasType type, string spriteName)
    {
        // A missing atlas asset caches null, so GetSprite for that type then throws on every call.
        if (!atlasDic.ContainsKey(type))
            atlasDic[type] = Resources.Load<SpriteAtlas>("Atlas/" + type);
        return atlasDic[type].GetSprite(spriteName);
    }
}
