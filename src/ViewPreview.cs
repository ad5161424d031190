/*
 * On Start, reads preview.json and texts.csv from the wired data folder, puts organisation.png, if
 * present, into the shared organisation sprite, sets the loaded flag, then hands the player POI
 * and sequence POIs to the selection view. Other loads read PNGs from that folder or from its
 * subfolder named by the player's project name.
 */
using System;
using System.IO;
using UnityEngine;

public class ViewPreview : AbstractView
{
    public static ViewPreview Instance;

    [SerializeField] string _dataFolder = default;
    [SerializeField] SequencesSelectionViewPreview _sequencesSelection = default;

    ModelPreview m_preview;

    void Awake() => Instance = this;

    void Start()
    {
        m_preview = JsonUtility.FromJson<ModelPreview>(File.ReadAllText(Path.Combine(_dataFolder, "preview.json")));
        LangManager.Instance.LoadDictionnarie(Path.Combine(_dataFolder, "texts.csv"));
        LoadSpriteWithName("organisation.png", texture => OrganisationSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
        // Set even when the file is missing, since LoadTexture then skips the callback.
        IsOrganisationImageLoaded = true;
        _sequencesSelection.SetPlayerAndCreateSequences(m_preview.m_defaultStatePoi, m_preview.m_pois, m_preview.m_isManual);
    }

    public void LoadSpriteWithName(string name, Action<Texture2D> callback) => LoadTexture(Path.Combine(_dataFolder, name), callback);

    /// <summary>
    /// Needs m_preview from Start; a null project name becomes an empty string and so reads the
    /// data folder itself.
    /// </summary>
    public void LoadSpriteProjectWithName(string name, Action<Texture2D> callback) => LoadTexture(Path.Combine(_dataFolder, m_preview.m_defaultStatePoi.m_sceneMarkerModel.CheckPlayerProjectName(), name), callback);

    public void CleanPrefab() => _sequencesSelection.DestroyExisitingSequences();

    void LoadTexture(string path, Action<Texture2D> callback)
    {
        if (File.Exists(path))
        {
            var texture = new Texture2D(2, 2);
            texture.LoadImage(File.ReadAllBytes(path));
            callback(texture);
        }
    }
}
