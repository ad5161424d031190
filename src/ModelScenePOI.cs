/*
 * Pairs a POI id with its marker texts and images, as read from JSON.
 */
using System;

[Serializable]
public class ModelScenePOI
{
    public string m_id;
    public ModelSceneMarker m_sceneMarkerModel;
}
