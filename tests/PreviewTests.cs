using System;
using System.IO;
using UnityEngine;
using Xunit;
using P = Program;

// The stand-in keeps static state: these tests run in turn.
public class PreviewTests
{
    static readonly string Data = Path.Combine(AppContext.BaseDirectory, "../../../../example/data");
    static readonly string Output = Run();

    static string Run()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        P.Main(new[] { Data, "1", "800x600" });
        return output.ToString();
    }

    [Fact]
    public void ShowsThePlayerAndOneRowPerSequence() => Assert.Matches("^_loadingScreen hidden\n_titlePlayer 'Système solaire', _descriptionPlayer 'Planètes'.*_HeaderInfoPlayer shown, _imagePlayer 64x48, _imageOrganisation 40x20\n.*'Le Soleil'.*\n.*'La Lune'.*\n.*'Une comète'.*\n_ON", Output);

    [Fact]
    public void RowsLoadTheirImageOnlyForAUrlAndBroadcastTheirPath() => Assert.Matches("32x24.*\n.*prefab's own.*\n.*prefab's own.*\n.* solar/sunscene 0\n.* solar/moon 1\n.* comet 2\n", Output);

    [Fact]
    public void PlayBroadcastsTheFirstSequence() => Assert.Contains(" comet 2\n_ON_CLICK_SCENEMENU_BUTTON_ solar/sunscene 0\n", Output);

    [Fact]
    public void LanguageClickSwitchesEveryText() => Assert.Matches("'Solar system', _descriptionPlayer 'Planets'.* not interactable/shown/hidden.*\n.*'The Sun'", Output);

    [Fact]
    public void HomeRemovesTheRowsAndForgetsTheTexts() => Assert.EndsWith("_ON_CLICK_HOME_BUTTON_\nrows left: 0, texts loaded: False\n", Output);

    [Fact]
    public void SnapshotIsTheMainCameraRenderAtScreenSize() => Assert.Contains("snapshot 800x600 Color { r = 0.2, g = 0.4, b = 0.6, a = 1 }, raw image 800x600", Output);

    [Fact]
    public void OrganisationSlotTakesThePlayerImageWithoutItsOwnAndADescription()
    {
        P.Start(P.BuildScene(Data, 1));
        var preview = JsonUtility.FromJson<ModelPreview>(File.ReadAllText(Path.Combine(Data, "preview.json")));
        preview.m_defaultStatePoi.m_sceneMarkerModel.m_playerDescription = null;
        AbstractView.OrganisationSprite = null;
        P.Selection.SetPlayerAndCreateSequences(preview.m_defaultStatePoi, preview.m_pois);
        Assert.Contains("_HeaderInfoPlayer hidden, _imagePlayer hidden, _imageOrganisation 64x48", P.ScreenText());
    }

    [Fact]
    public void WaitsForTheTextsAndTheOrganisationImage()
    {
        P.BuildScene(Data, 0);
        P.Selection.SetPlayerAndCreateSequences(new ModelScenePOI { m_sceneMarkerModel = new ModelSceneMarker() }, new());
        MonoBehaviour.RunFrame();
        Assert.StartsWith("_loadingScreen shown", P.ScreenText());
        LangManager.Instance.LoadDictionnarie(Path.Combine(Data, "texts.csv"));
        AbstractView.IsOrganisationImageLoaded = false;
        MonoBehaviour.RunFrame();
        Assert.StartsWith("_loadingScreen shown", P.ScreenText());
        AbstractView.IsOrganisationImageLoaded = true;
        MonoBehaviour.RunFrame();
        Assert.StartsWith("_loadingScreen hidden", P.ScreenText());
    }
}
