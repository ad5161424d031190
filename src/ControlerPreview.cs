/*
 * Registers the latest awakened instance as Instance and can hide the wired loading screen object.
 */
using UnityEngine;

public class ControlerPreview : MonoBehaviour
{
    public static ControlerPreview Instance;

    [SerializeField] GameObject _loadingScreen = default;

    void Awake() => Instance = this;

    public void HideLoadingScreen() => _loadingScreen.SetActive(false);
}
