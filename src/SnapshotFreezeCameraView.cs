/*
 * Captures a still frame by rendering a camera into a screen-sized RenderTexture and reading it
 * back into a new Texture2D, which it passes to a callback. The same RenderTexture is assigned to
 * a RawImage, and RefreshTexture replaces it at the current screen size.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapshotFreezeCameraView : MonoBehaviour
{
    [SerializeField] Camera _camera = null;
    [SerializeField] RenderTexture _renderTexture = null;
    [SerializeField] public RawImage _rawImage = null;

    void Awake()
    {
        if (!_camera)
        {
            // Falls back to the scene's main camera when none is assigned.
            _camera = Camera.main;
        }

        if (!_renderTexture)
        {
            // RefreshTexture writes to _rawImage, so that field must be assigned.
            RefreshTexture();
        }
    }

    public void TakeSnapshot(System.Action<Texture2D> onSnapshotDone)
    {
        CaptureSnapshot(onSnapshotDone);
    }

    private void CaptureSnapshot(System.Action<Texture2D> onSnapshotDone)
    {
        // ReadPixels copies from the active render target, so the texture must be active and
        // rendered before the read.
        RenderTexture.active = _renderTexture;
        _camera.targetTexture = _renderTexture;
        _camera.Render();

        // Read pixels.
        var capture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        capture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, false);
        capture.Apply();

        // Set back defaults.
        RenderTexture.active = null;
        // Resetting both makes the camera draw to the screen again after the capture.
        _camera.targetTexture = null;

        if (onSnapshotDone != null)
        {
            onSnapshotDone.Invoke(capture);
        }
    }

    public void RefreshTexture()
    {
        if (_renderTexture)
        {
            // The old texture's GPU memory is released before it is replaced.
            _renderTexture.Release();
        }
        _renderTexture = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
        _renderTexture.useMipMap = false;
        _renderTexture.antiAliasing = 1;
        _rawImage.texture = _renderTexture;
    }
}
