using System;

[Serializable]
public class ModelSceneMarker
{
    public string m_playerProjectName;
    public string m_playerTitle;
    public string m_playerDescription;
    public ModelSceneMarkerTexture m_playerImage;
    public string m_sequenceProjectName;
    public string m_sequenceTitle;
    public string m_sequenceDescription;
    public ModelSceneMarkerTexture m_sequenceImage;

    public string CheckPlayerProjectName() => m_playerProjectName ?? string.Empty;
    public string CheckPlayerTitle() => m_playerTitle ?? string.Empty;
    public string CheckPlayerDescription() => m_playerDescription ?? string.Empty;
    public ModelSceneMarkerTexture CheckPlayerImage() => m_playerImage ?? new ModelSceneMarkerTexture();
    public string CheckSequenceProjectName() => m_sequenceProjectName ?? string.Empty;
    public string CheckSequenceTitle() => m_sequenceTitle ?? string.Empty;
    public string CheckSequenceDescription() => m_sequenceDescription ?? string.Empty;
    public ModelSceneMarkerTexture CheckSequenceImage() => m_sequenceImage;
}
