/*
 * Width over height of a sprite's bounds: 4 by 2 gives 2.
 */
using UnityEngine;

public static class SpriteExtensions
{
    public static float GetSpriteRatio(this Sprite sprite)
    {
        return sprite.bounds.size.x / sprite.bounds.size.y;
    }
}
