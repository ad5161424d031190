/*
 * Texts and images of a player and of a sequence, as read from JSON. The Check getters give an
 * empty string for a missing string and a fresh empty texture record for a missing player image,
 * so callers skip null tests; CheckSequenceImage returns its field as is, null included.
 */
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

    public string CheckPlayerProjectName() => m_playerProjectName ?? "";
    public string CheckPlayerTitle() => m_playerTitle ?? "";
    public string CheckPlayerDescription() => m_playerDescription ?? "";
    public ModelSceneMarkerTexture CheckPlayerImage() => m_playerImage ?? new ModelSceneMarkerTexture();
    public string CheckSequenceProjectName() => m_sequenceProjectName ?? "";
    public string CheckSequenceTitle() => m_sequenceTitle ?? "";
    public string CheckSequenceDescription() => m_sequenceDescription ?? "";
    public ModelSceneMarkerTexture CheckSequenceImage() => m_sequenceImage;
}
