// A stand-in for Unity's TextMesh Pro (TMPro): only what the project calls.
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.MonoBehaviour { public string text; }
