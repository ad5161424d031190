/*
 * Image reference read from JSON: a URL and a sprite name, each possibly absent.
 */
using System;

[Serializable]
public class ModelSceneMarkerTexture
{
    public string m_url;
    public string m_spriteName;
}
