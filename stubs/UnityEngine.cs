// A stand-in for Unity (UnityEngine): only what the project calls. It draws only a camera's background, in one colour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    /// <summary>
    /// Only null gives false here; in Unity a destroyed object also does.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;

    // Fields pointing at the original's parts point at the copies'.
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        // Children are not copied here, unlike Unity, which copies the whole hierarchy.
        var copy = new GameObject();
        copy.components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList();
        foreach (var clone in copy.components)
        {
            clone.gameObject = copy;
            foreach (var field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                int index = original.components.IndexOf(field.GetValue(clone) as Component);
                if (index >= 0)
                {
                    field.SetValue(clone, copy.components[index]);
                }
            }
        }
        copy.transform.SetParent(parent);
        copy.SendMessage("Awake");
        return copy;
    }

    public static void Destroy(GameObject gameObject)
    {
        // Unlike Unity, which destroys at the end of the frame, this only detaches the object from
        // its parent and calls OnDestroy at once; the object stays active and usable.
        gameObject.transform.SetParent(null);
        gameObject.SendMessage("OnDestroy");
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject() => transform = new Transform { gameObject = this };
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    public void SendMessage(string methodName)
    {
        foreach (var component in components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Transform _parent;
    List<Transform> _children = new();
    public int childCount => _children.Count;
    public Transform GetChild(int index) => _children[index];

    public void SetParent(Transform parent)
    {
        _parent?._children.Remove(this);
        _parent = parent;
        parent?._children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    static List<IEnumerator> _waiting = new();

    public void StartCoroutine(IEnumerator routine)
    {
        // Any yielded value waits one RunFrame here; in Unity the wait depends on what is yielded.
        if (routine.MoveNext())
        {
            _waiting.Add(routine);
        }
    }

    // The host's frame: resumes each waiting routine.
    public static void RunFrame() => _waiting = _waiting.Where(routine => routine.MoveNext()).ToList();
}

public class WaitForEndOfFrame { }
public static class Screen { public static int width = 1280, height = 720; }
public record struct Rect(float x, float y, float width, float height);
public record struct Vector2(float x, float y);
public record struct Color(float r, float g, float b, float a);
public enum TextureFormat { ARGB32 }
public enum RenderTextureFormat { ARGB32 }

public class Sprite : Object
{
    public Texture2D texture;
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
}

public class Texture : Object
{
    public int width, height;
    internal Color color;
}

public class Texture2D : Texture
{
    public Texture2D(int width, int height, TextureFormat format = 0, bool mipChain = true) => (this.width, this.height) = (width, height);
    public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) => color = RenderTexture.active.color;
    public void Apply() { }
    public Color GetPixel(int x, int y) => color;

    // The size from a PNG's header; no pixels.
    public void LoadImage(byte[] data) => (width, height) = (data[18] << 8 | data[19], data[22] << 8 | data[23]);
}

public class RenderTexture : Texture
{
    public static RenderTexture active;
    public bool useMipMap;
    public int antiAliasing;
    public RenderTexture(int width, int height, int depth, RenderTextureFormat format) => (this.width, this.height) = (width, height);
    public void Release() { }
}

public class Camera : Component
{
    static List<Camera> _cameras = new();
    public RenderTexture targetTexture;
    public Color backgroundColor;
    public Camera() => _cameras.Add(this);
    /// <summary>
    /// The last tagged camera ever made; Unity's picks the first enabled one.
    /// </summary>
    public static Camera main => _cameras.FindLast(camera => camera.gameObject.tag == "MainCamera");

    public void Render() => targetTexture.color = backgroundColor;
}

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}
