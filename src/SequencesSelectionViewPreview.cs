/*
 * Builds a selection screen showing a player header and one SequenceViewPreview entry per POI.
 * SetPlayerAndCreateSequences starts two coroutines together. One picks the active language from
 * those the project offers and sets up the language selector. The other waits for LangManager and
 * the organisation image, arranges the header, creates the entries and hides the loading screen.
 * The optional manual play button sends the same message a click on the first entry would.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SequencesSelectionViewPreview : MonoBehaviour
{
    [SerializeField] LanguageText _titlePlayer = default;
    [SerializeField] LanguageText _descriptionPlayer = default;
    [SerializeField] Transform _sequencesContainer = default;
    [SerializeField] GameObject _sequencePrefab = default;
    [SerializeField] GameObject _buttonHome = default;
    [SerializeField] Button _buttonPlayManual = default;
    [SerializeField] LanguesChangerView _languePlayer = default;
    [SerializeField] GameObject _HeaderInfoPlayer = default;
    [SerializeField] Image _imagePlayer = default;
    [SerializeField] Image _imageOrganisation = default;

    List<SequenceViewPreview> _sequences = new List<SequenceViewPreview>();
    /// <summary>
    /// Returns before any content exists, because the header and entries are built only once the
    /// coroutine's wait conditions hold.
    /// </summary>
    public void SetPlayerAndCreateSequences(ModelScenePOI defaultStatePoi, List<ModelScenePOI> pois, bool isManual = false)
    {
        StartCoroutine(SetLanguageAvailableForProjectCoroutine(defaultStatePoi.m_sceneMarkerModel.CheckPlayerTitle()));

        StartCoroutine(ManageHeadersAndCreatePois(defaultStatePoi, pois));

        _buttonPlayManual.gameObject.SetActive(isManual);
        if (isManual)
        {
            _buttonPlayManual.interactable = pois.Count > 0;
            // Clearing listeners first keeps repeated calls from stacking several broadcasts on
            // one click.
            _buttonPlayManual.onClick.RemoveAllListeners();
            if (pois.Count > 0)
            {
                // The id is converted the same way as in SequenceViewPreview, with index 0, so
                // this behaves like clicking the first sequence.
                _buttonPlayManual.onClick.AddListener(() => { Messenger.Broadcast("_ON_CLICK_SCENEMENU_BUTTON_", pois[0].m_id.Replace("|", "/").Replace(" ", ""), 0); });
            }
        }
    }

    private void CreateSequences(List<ModelScenePOI> pois)
    {
        // Removing earlier entries first keeps repeated calls from duplicating the list.
        DestroyExisitingSequences();
        if (pois != null && pois.Count > 0)
        {
            for (int i = 0; i < pois.Count; i++)
            {
                // The prefab must carry a SequenceViewPreview component, or GetComponent returns
                // null and SetSequence throws.
                SequenceViewPreview sequence = Instantiate(_sequencePrefab, _sequencesContainer).GetComponent<SequenceViewPreview>();
                sequence.SetSequence(pois[i], i);
                _sequences.Add(sequence);
            }

        }
    }
    public void DestroyExisitingSequences()
    {
        if (_sequences != null && _sequences.Count > 0)
        {
            foreach (var sequence in _sequences)
            {
                Destroy(sequence.gameObject);
            }
        }
        // Cleared in every case, so the list never keeps references to destroyed objects.
        _sequences.Clear();
    }

    IEnumerator SetLanguageAvailableForProjectCoroutine(string projectTitleId)
    {
        while (!LangManager.Instance.IsInitialized())
        {
            yield return new WaitForEndOfFrame();
        }

        int indexLanguageAvailable = -1;
        List<bool> languageAvailableList = LangManager.Instance.GetCurrentDictionnarieLanguageAvailable(projectTitleId);
        int indexCurrentInternalLanguage = InternalLangManager.Instance.GetCurrentLanguageIndex();

        // Indexes the availability list by the internal language index, so the list must be at
        // least that long.
        if (languageAvailableList[indexCurrentInternalLanguage])
        {
            indexLanguageAvailable = indexCurrentInternalLanguage;
        }
        else
        {
            // Falls back to the first available language; for example, with [false, true, true]
            // and current index 0, this yields 1.
            indexLanguageAvailable = languageAvailableList.FindIndex(l => l);
        }

        if (indexLanguageAvailable == -1)
        {
            // No language is available, so FindIndex returned -1 and the first language is used.
            indexLanguageAvailable = 0;
        }
        LangManager.Instance.ChangeCurrentLanguage(indexLanguageAvailable);


        // The selector is only shown when more than one language is available.
        if (languageAvailableList.FindAll(b => b).Count <= 1)
        {
            _languePlayer.gameObject.SetActive(false);
        }
        else
        {
            _languePlayer.gameObject.SetActive(true);
            _languePlayer.InitProjectLanguageChangerView(languageAvailableList, indexLanguageAvailable);
        }
    }

    public void OnClickOnHome()
    {
        ViewPreview.Instance.CleanPrefab();
        LangManager.Instance.CleanAll();
        Messenger.Broadcast("_ON_CLICK_HOME_BUTTON_");
    }

    /// <summary>
    /// A null sprite leaves the organisation image in whatever state it already had.
    /// </summary>
    public void SetOrganisationImage(Sprite sprite)
    {
        if (sprite != null)
        {
            _imageOrganisation.gameObject.SetActive(true);
            _imageOrganisation.sprite = sprite;
        }
    }

    public IEnumerator ManageHeadersAndCreatePois(ModelScenePOI defaultStatePoi, List<ModelScenePOI> pois)
    {
        while (!LangManager.Instance.IsInitialized() || !AbstractView.IsOrganisationImageLoaded)
        {
            yield return new WaitForEndOfFrame();
        }

        var texturePlayer = defaultStatePoi.m_sceneMarkerModel.CheckPlayerImage();
        _titlePlayer.ChangeLanguageText(defaultStatePoi.m_sceneMarkerModel.CheckPlayerTitle());
        _descriptionPlayer.ChangeLanguageText(defaultStatePoi.m_sceneMarkerModel.CheckPlayerDescription());

        // Everything is hidden first, then the branches below show only what the data supports.
        _HeaderInfoPlayer.SetActive(false);
        _imagePlayer.gameObject.SetActive(false);
        _imageOrganisation.gameObject.SetActive(false);

        SetOrganisationImage(AbstractView.OrganisationSprite);

        // Tests the resolved text for the description's language id, not the id itself.
        var emptyDescription = string.IsNullOrEmpty(LangManager.Instance.GetString(_descriptionPlayer.LanguageID));
        // With no organisation image, a player URL and no description, the player's image fills
        // the organisation slot. With a URL otherwise, the header shows it. With only a
        // description, the header shows without an image. With neither, the header stays hidden.
        if (!_imageOrganisation.gameObject.activeSelf && (!string.IsNullOrEmpty(texturePlayer.m_url)) && emptyDescription)
        {
            LoadSpriteImagePlayer(texturePlayer, false);
        }
        else if (!string.IsNullOrEmpty(texturePlayer.m_url))
        {
            _HeaderInfoPlayer.SetActive(true);
            _imagePlayer.gameObject.SetActive(true);
            LoadSpriteImagePlayer(texturePlayer);
        }
        else if (!emptyDescription)
        {
            _HeaderInfoPlayer.SetActive(true);
            _imagePlayer.gameObject.SetActive(false);
        }
        CreateSequences(pois);
        ControlerPreview.Instance.HideLoadingScreen();
    }

    void LoadSpriteImagePlayer(ModelSceneMarkerTexture texturePlayer, bool isImageForPlayer = true)
    {
        var spriteName = texturePlayer.m_spriteName;
        // Uses the same URL filter as SequenceViewPreview; a filtered URL loads nothing and leaves
        // the target image as it is.
        if (texturePlayer.m_url != null && !texturePlayer.m_url.EndsWith("/") && !texturePlayer.m_url.EndsWith("null"))
        {
            if (isImageForPlayer)
            {
                ViewPreview.Instance.LoadSpriteProjectWithName(spriteName, SetImagePlayerWithTexture);
            }
            else
            {
                ViewPreview.Instance.LoadSpriteProjectWithName(spriteName, SetOrganisationImageWithTexture);
            }
        }
    }

    void SetImagePlayerWithTexture(Texture2D texture)
    {
        Utils.CreateAndSetSpriteFromTexture2DToImage(texture, _imagePlayer);
    }

    void SetOrganisationImageWithTexture(Texture2D texture)
    {
        // The organisation image becomes visible only when its texture arrives.
        _imageOrganisation.gameObject.SetActive(true);
        Utils.CreateAndSetSpriteFromTexture2DToImage(texture, _imageOrganisation);
    }
}
