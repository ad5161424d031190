// Plays Unity's part: builds the scene, starts it, clicks, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static SequencesSelectionViewPreview Selection;
    static Transform _rows;
    public static Button Play;
    static List<Button> _languages;
    static LanguesChangerView _switcher;

    public static void Main(string[] args)
    {
        // args[0], the data folder, is required; args[1] is the language index, default 0; 800x600
        // in args[2] sets width 800 and height 600.
        var size = (args.Length > 2 ? args[2] : "1280x720").Split('x');
        (Screen.width, Screen.height) = (int.Parse(size[0]), int.Parse(size[1]));
        // These listeners turn broadcasts into output lines, and they stay registered after Main
        // returns.
        Messenger.AddListener<string, int>("_ON_CLICK_SCENEMENU_BUTTON_", (path, index) => Console.WriteLine($"scene {path} {index}"));
        Messenger.AddListener("_ON_CLICK_HOME_BUTTON_", () => Console.WriteLine("home"));
        Start(BuildScene(args[0], args.Length > 1 ? int.Parse(args[1]) : 0));
        Console.WriteLine(ScreenText());
        Rows().ForEach(row => row.OnClickOnSequence());
        // Language buttons count only while the switcher is active, Play comes first, and hidden
        // or non-interactable buttons are dropped; ToList fixes the list before any click changes
        // what is shown.
        foreach (var button in _languages.Where(button => _switcher.gameObject.activeSelf).Prepend(Play).Where(button => Shown(button) == "shown").ToList())
        {
            button.onClick.Invoke();
            Console.WriteLine(ScreenText());
        }
        var snapshot = Camera.main.GetComponent<SnapshotFreezeCameraView>();
        snapshot.TakeSnapshot(capture => Console.WriteLine($"snapshot {Shown(capture)} {capture.GetPixel(0, 0)}, raw image {Shown(snapshot._rawImage.texture)}"));
        Selection.OnClickOnHome();
        Console.WriteLine($"rows left: {_rows.childCount}, texts loaded: {LangManager.Instance.IsInitialized()}");
    }

    /// <summary>
    /// Only objects made by Add join the list and receive Awake and Start; the prefab and the bare
    /// objects for the loading screen, the rows parent and other slots receive neither.
    /// </summary>
    public static List<GameObject> BuildScene(string dataFolder, int language)
    {
        var scene = new List<GameObject>();
        // One GameObject per component, so hiding one slot hides nothing else.
        T Add<T>() where T : Component, new()
        {
            scene.Add(new GameObject());
            return scene.Last().AddComponent<T>();
        }

        var prefab = new GameObject();
        // The prefab's parts fill the row view's serialized fields in order; Instantiate repoints
        // them at each copy's own parts.
        Wire(prefab.AddComponent<SequenceViewPreview>(), prefab.AddComponent<Image>(), prefab.AddComponent<LanguageText>(), prefab.AddComponent<LanguageText>());
        Add<LangManager>();
        Wire(Add<InternalLangManager>(), language);
        Wire(Add<ControlerPreview>(), new GameObject());
        // The header's first cell is the id column, so three language cells make three buttons.
        _languages = File.ReadLines(Path.Combine(dataFolder, "texts.csv")).First().Split(';').Skip(1).Select(name => Add<Button>()).ToList();
        Wire(_switcher = Add<LanguesChangerView>(), _languages);
        // Values match serialized fields by position, so this list follows that field order.
        Wire(Selection = Add<SequencesSelectionViewPreview>(), Add<LanguageText>(), Add<LanguageText>(), _rows = new GameObject().transform, prefab, new GameObject(), Play = Add<Button>(), _switcher, new GameObject(), Add<Image>(), Add<Image>());
        Wire(Add<ViewPreview>(), dataFolder, Selection);
        var camera = Add<Camera>();
        camera.gameObject.tag = "MainCamera";
        camera.backgroundColor = new Color(0.2f, 0.4f, 0.6f, 1f);
        camera.gameObject.AddComponent<SnapshotFreezeCameraView>()._rawImage = camera.gameObject.AddComponent<RawImage>();
        // Awake is sent after all wiring, in list order, so each Awake sees its fields set.
        scene.ForEach(gameObject => gameObject.SendMessage("Awake"));
        return scene;
    }

    public static void Start(List<GameObject> scene) => scene.ForEach(gameObject => gameObject.SendMessage("Start"));

    public static string ScreenText() => string.Join("\n", Rows().Prepend<Component>(Selection).Prepend(ControlerPreview.Instance).Select(view => string.Join(", ", Serialized(view).Select(field => $"{field.Name} {Shown(field.GetValue(view))}"))));

    static List<SequenceViewPreview> Rows() => Enumerable.Range(0, _rows.childCount).Select(i => _rows.GetChild(i).GetComponent<SequenceViewPreview>()).ToList();

    /// <summary>
    /// An inactive Image, a Button that is interactable or inactive, or an inactive switcher falls
    /// through to the Component arm and prints shown or hidden; a value that no arm matches, null
    /// included, throws.
    /// </summary>
    static string Shown(object part) => part switch
    {
        LanguageText label => $"'{label.text}'",
        Image image when image.gameObject.activeSelf => image.sprite == null ? "prefab's own" : Shown(image.sprite.texture),
        Button button when button.gameObject.activeSelf && !button.interactable => "not interactable",
        LanguesChangerView when _switcher.gameObject.activeSelf => string.Join("/", _languages.Select(Shown)),
        Component component => Shown(component.gameObject),
        GameObject gameObject => gameObject.activeSelf ? "shown" : "hidden",
        Texture texture => $"{texture.width}x{texture.height}",
    };

    static List<FieldInfo> Serialized(object view) => view.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(field => field.IsDefined(typeof(SerializeField))).ToList();

    /// <summary>
    /// Zip stops at the shorter side, so surplus fields or values are skipped without error.
    /// </summary>
    static void Wire(object view, params object[] values) => Serialized(view).Zip(values).ToList().ForEach(pair => pair.First.SetValue(view, pair.Second));
}
