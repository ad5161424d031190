/*
 * Loads a semicolon-separated text table keyed by each row's first cell and serves texts in the
 * current language; a language change is broadcast so labels re-read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class LangManager : MonoBehaviour
{
    public static LangManager Instance;

    Dictionary<string, string[]> _texts;
    int _currentLanguage;

    void Awake() => Instance = this;

    // The first line, of id "id", names the languages.
    public void LoadDictionnarie(string path) => _texts = File.ReadLines(path).Select(line => line.Split(';')).ToDictionary(cells => cells[0]);

    public bool IsInitialized() => _texts != null;

    /// <summary>
    /// Needs a loaded table with an id row, else it throws.
    /// </summary>
    public List<bool> GetCurrentDictionnarieLanguageAvailable(string id) => Enumerable.Range(0, _texts["id"].Length - 1).Select(language => GetText(id, language) != "").ToList();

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

    /// <summary>
    /// Reads column language + 1, as cell 0 is the id; a null id, no table, an unknown id or a
    /// short row give the empty string.
    /// </summary>
    string GetText(string id, int language) => id != null && _texts != null && _texts.TryGetValue(id, out var cells) && language + 1 < cells.Length ? cells[language + 1] : "";
}
