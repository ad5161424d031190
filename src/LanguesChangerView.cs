/*
 * Shows each language button whose flag is set and disables the current one; a click switches
 * LangManager's language and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LanguesChangerView : MonoBehaviour
{
    [SerializeField] List<Button> _buttons = default;

    public void InitProjectLanguageChangerView(List<bool> available, int current)
    {
        for (int i = 0; i < _buttons.Count; i++)
        {
            // A copy per pass, since every closure shares a for loop's variable.
            int language = i;
            _buttons[i].gameObject.SetActive(available[i]);
            _buttons[i].interactable = i != current;
            // Each click reruns this method, which would otherwise stack handlers.
            _buttons[i].onClick.RemoveAllListeners();
            _buttons[i].onClick.AddListener(() =>
            {
                LangManager.Instance.ChangeCurrentLanguage(language);
                InitProjectLanguageChangerView(available, language);
            });
        }
    }
}
