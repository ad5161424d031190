/*
 * Runs Program.Main once on first use of the class, capturing everything it prints, and checks
 * that text against patterns; other tests build fresh scenes and feed the selection view edited
 * copies of preview.json through Show. Static state, such as Messenger listeners, the Screen size
 * and the organisation sprite, carries from Main into every later test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using P = Program;

// The stand-in keeps static state: these tests run in turn.
public class PreviewTests
{
    static readonly string Data = Path.Combine(AppContext.BaseDirectory, "../../../../example/data");
    static readonly StringWriter Printed = new();
    /// <summary>
    /// Static initialisers run in text order, so Printed exists before Run redirects the console
    /// into it.
    /// </summary>
    static readonly string Output = Run();

    static string Run()
    {
        Console.SetOut(Printed);
        P.Main(new[] { Data, "1", "800x600" });
        return Printed.ToString();
    }

    /// <summary>
    /// Start already fills the selection from the file; the edited copy is then fed again with the
    /// sequence list cut to its first pois entries, and GetRange throws if the file has fewer.
    /// </summary>
    static string Show(Action<ModelSceneMarker> change, bool isManual = true, int pois = 3)
    {
        P.Start(P.BuildScene(Data, 1));
        var preview = JsonUtility.FromJson<ModelPreview>(File.ReadAllText(Path.Combine(Data, "preview.json")));
        change?.Invoke(preview.m_defaultStatePoi.m_sceneMarkerModel);
        P.Selection.SetPlayerAndCreateSequences(preview.m_defaultStatePoi, preview.m_pois.GetRange(0, pois), isManual);
        return P.ScreenText();
    }

    [Fact]
    public void ShowsThePlayerAndOneRowPerSequence() => Assert.Matches("^_loadingScreen hidden\n.*'Système solaire'.*'Planètes'.*Player shown, _imagePlayer 64x48.*\n.*'Le Soleil'.*\n.*'La Lune'.*\n.*'Une comète'.*\nscene", Output);

    [Fact]
    public void HeaderShowsTextWithoutAnImageOrNothingAndRowsAreReplaced()
    {
        Assert.Matches("_HeaderInfoPlayer shown, _imagePlayer hidden.*(\n.*){3}$", Show(marker => marker.m_playerImage = null));
        Assert.Contains("_HeaderInfoPlayer hidden", Show(marker => (marker.m_playerImage, marker.m_playerDescription) = (null, null)));
    }

    [Fact]
    public void WaitsForTheTextsAndTheOrganisationImage()
    {
        // RunFrame resumes the waiting coroutines of every scene built so far, since that list is
        // static.
        void AfterAFrame(string loadingScreen)
        {
            MonoBehaviour.RunFrame();
            Assert.StartsWith("_loadingScreen " + loadingScreen, P.ScreenText());
        }

        // Without Start nothing loads the texts, while the organisation flag is still true from
        // Main, so the first frame keeps the loading screen only because the texts are missing.
        P.BuildScene(Data, 0);
        P.Selection.SetPlayerAndCreateSequences(new ModelScenePOI { m_sceneMarkerModel = new() }, new());
        AfterAFrame("shown");
        LangManager.Instance.LoadDictionnarie(Path.Combine(Data, "texts.csv"));
        AbstractView.IsOrganisationImageLoaded = false;
        AfterAFrame("shown");
        AbstractView.IsOrganisationImageLoaded = true;
        AfterAFrame("hidden");
    }

    [Fact]
    public void RowsLoadTheirImageOnlyForAUrlAndBroadcastTheirPath() => Assert.Matches("32x24.*\n.*prefab's own.*\n.*prefab's own.*\n.* solar/sunscene 0\n.* solar/moon 1\n.* comet 2\n", Output);

    [Fact]
    public void PlayBroadcastsTheFirstSequenceOncePerClick()
    {
        Show(null);
        P.Play.onClick.Invoke();
        // Nothing has been printed since Main except this one click, which Main's still-registered
        // listener prints.
        Assert.Equal(Output + "scene solar/sunscene 0\n", Printed.ToString());
        Assert.Contains("_buttonPlayManual hidden", Show(null, false));
        Assert.Contains("_buttonPlayManual not interactable", Show(null, true, 0));
    }

    [Fact]
    public void LanguageClickSwitchesEveryText()
    {
        Assert.Matches("'Solar system', _descriptionPlayer 'Planets'.* not interactable/shown/hidden.*\n.*'The Sun'", Output);
        Assert.Matches("_titlePlayer 'Trabant'.*_languePlayer hidden,", Show(marker => marker.m_playerTitle = "moon.description"));
    }

    [Fact]
    public void HomeRemovesTheRowsAndForgetsTheTexts() => Assert.EndsWith("\nhome\nrows left: 0, texts loaded: False\n", Output);

    [Fact]
    public void OrganisationSlotTakesThePlayerImageWithoutItsOwnAndADescription()
    {
        Assert.Contains("_imageOrganisation 40x20", Output);
        Assert.Contains("_imageOrganisation 64x48", Show(marker => (marker.m_playerDescription, AbstractView.OrganisationSprite) = (null, null)));
    }

    [Fact]
    public void SnapshotIsTheMainCameraRenderAtScreenSize()
    {
        Assert.Contains("snapshot 800x600 Color { r = 0.2, g = 0.4, b = 0.6, a = 1 }, raw image 800x600", Output);
        var snapshot = Camera.main.GetComponent<SnapshotFreezeCameraView>();
        // Screen.height stays 10 for any test that runs after this one.
        Screen.height = 10;
        snapshot.RefreshTexture();
        snapshot.TakeSnapshot(null);
        Assert.Null(RenderTexture.active ?? Camera.main.targetTexture);
        Assert.Equal(10, snapshot._rawImage.texture.height);
    }
}
