/*
 * Label that shows its id's string in the current language and re-reads it on every
 * language-change broadcast between Awake and OnDestroy.
 */
using TMPro;

public class LanguageText : TextMeshProUGUI
{
    public string LanguageID { get; private set; }

    void Awake() => Messenger.AddListener("_ON_CHANGE_LANGUAGE_", ShowText);

    void OnDestroy() => Messenger.RemoveListener("_ON_CHANGE_LANGUAGE_", ShowText);

    public void ChangeLanguageText(string id)
    {
        LanguageID = id;
        ShowText();
    }

    void ShowText() => text = LangManager.Instance.GetString(LanguageID);
}
