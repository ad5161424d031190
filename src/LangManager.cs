using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class LangManager : MonoBehaviour
{
    public static LangManager Instance;

    Dictionary<string, string[]> _texts;
    int _languageCount;
    int _currentLanguage;

    void Awake() => Instance = this;

    public void LoadDictionnarie(string path)
    {
        var lines = File.ReadAllLines(path);
        _languageCount = lines[0].Split(';').Length - 1;
        _texts = lines.Skip(1).Select(line => line.Split(';')).ToDictionary(cells => cells[0]);
    }

    public bool IsInitialized() => _texts != null;

    public List<bool> GetCurrentDictionnarieLanguageAvailable(string id) => Enumerable.Range(0, _languageCount).Select(language => GetText(id, language) != string.Empty).ToList();

    public void ChangeCurrentLanguage(int index)
    {
        _currentLanguage = index;
        Messenger.Broadcast("_ON_CHANGE_LANGUAGE_");
    }

    public string GetString(string id) => GetText(id, _currentLanguage);

    public void CleanAll()
    {
        _texts = null;
        _currentLanguage = 0;
    }

    string GetText(string id, int language)
    {
        return id != null && _texts != null && _texts.TryGetValue(id, out var cells) && language + 1 < cells.Length ? cells[language + 1] : string.Empty;
    }
}
