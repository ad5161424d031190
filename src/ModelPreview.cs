/*
 * Shape of preview.json: a default player POI, the sequence POIs and a manual flag.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ModelPreview
{
    public ModelScenePOI m_defaultStatePoi;
    public List<ModelScenePOI> m_pois;
    public bool m_isManual;
}
