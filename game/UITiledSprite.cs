/*
 * Marks a sliced sprite as tiled by overriding its reported type.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    public override UISprite.Type type
    {
        get
        {
            return UISprite.Type.Tiled;
        }
    }
}
