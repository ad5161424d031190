/*
 * Gives out the wired language index, with the latest awakened instance as Instance.
 */
using UnityEngine;

public class InternalLangManager : MonoBehaviour
{
    public static InternalLangManager Instance;

    [SerializeField] int _currentLanguageIndex = 0;

    void Awake() => Instance = this;

    public int GetCurrentLanguageIndex() => _currentLanguageIndex;
}
