/*
 * Wraps a whole texture in a centre-pivoted sprite and puts it on the image.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Utils
{
    public static void CreateAndSetSpriteFromTexture2DToImage(Texture2D texture, Image image)
    {
        image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
}
