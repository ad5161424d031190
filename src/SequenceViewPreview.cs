/*
 * Displays one sequence entry. SetSequence fills the title and description from the POI's marker
 * model, asks ViewPreview for the sequence image asynchronously and builds the path parameter. A
 * later click broadcasts that parameter with the entry's index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SequenceViewPreview : MonoBehaviour
{
    [SerializeField] Image _imageSequence = default;
    [SerializeField] LanguageText _title = default;
    [SerializeField] LanguageText _description = default;

    int _index = -1;
    string _param;
    public void SetSequence(ModelScenePOI poi, int index)
    {
        _index = index;
        _title.ChangeLanguageText(poi.m_sceneMarkerModel.CheckSequenceTitle());
        _description.ChangeLanguageText(poi.m_sceneMarkerModel.CheckSequenceDescription());
        var sequenceImage = poi.m_sceneMarkerModel.CheckSequenceImage();
        if (sequenceImage != null)
        {
            // The image is requested only when the URL is set and ends in neither a slash nor the
            // text "null"; otherwise the Image keeps whatever sprite it already has.
            if (sequenceImage.m_url != null && !sequenceImage.m_url.EndsWith("/") && !sequenceImage.m_url.EndsWith("null"))
            {
                ViewPreview.Instance.LoadSpriteWithName(sequenceImage.m_spriteName, SetImageWithTexture);
            }
        }

        if (poi.m_id.Contains("|"))
        {
            // An id such as "A|B C" becomes "A/BC".
            _param = poi.m_id.Replace("|", "/").Replace(" ", "");
        }
        else
        {
            string playerProjectFolderName = poi.m_sceneMarkerModel.CheckPlayerProjectName();
            // An empty player project name adds no leading folder, so the parameter is just the
            // sequence project name.
            _param = playerProjectFolderName != string.Empty ? playerProjectFolderName + "/" : "";
            _param += poi.m_sceneMarkerModel.CheckSequenceProjectName();
        }
    }

    void SetImageWithTexture(Texture2D texture)
    {
        Utils.CreateAndSetSpriteFromTexture2DToImage(texture, _imageSequence);
    }

    public void OnClickOnSequence()
    {
        Messenger.Broadcast("_ON_CLICK_SCENEMENU_BUTTON_", _param, _index);
    }
}
