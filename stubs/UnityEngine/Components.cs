// Stand-in for Unity's engine (UnityEngine): the built-in components the scripts use. Nothing is
// drawn or played: renderers, text and audio keep the state the scripts set and read; the camera
// is orthographic and maps screen points to the world; Physics.Raycast hits the nearest enabled
// BoxCollider of an active object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Font : Object
    {
        public Material material = new Material();
        public Font(string name) { this.name = name; }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAlignment { Left, Center, Right }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Renderer : Component
    {
        Material instance;

        public bool enabled = true;
        public Material sharedMaterial = new Material();
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        public bool castShadows;
        public bool receiveShadows;
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset;
        public Transform probeAnchor;

        // Each renderer gets its own copy on first use, as in Unity.
        public Material material
        {
            get { if (instance == null) { instance = new Material(sharedMaterial); sharedMaterial = instance; } return instance; }
            set { instance = value; sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public bool richText = true;
        public float tabSize = 4;
        public float lineSpacing = 1;
        public float offsetZ;
        public float characterSize = 1;
        public TextAlignment alignment;
        public TextAnchor anchor;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        // Boxes ignore rotation: each is its size times the lossy scale, centred on the transform.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    BoxCollider box = c as BoxCollider;
                    if (box == null || !box.enabled) continue;
                    Vector3 centre = go.transform.position;
                    Vector3 half = Vector3.Scale(box.size, go.transform.lossyScale) * 0.5f;
                    if (Math.Abs(ray.origin.x - centre.x) > Math.Abs(half.x) || Math.Abs(ray.origin.y - centre.y) > Math.Abs(half.y)) continue;
                    float far = centre.z + Math.Abs(half.z) - ray.origin.z;
                    if (far < 0) continue;
                    float distance = Math.Max(0, centre.z - Math.Abs(half.z) - ray.origin.z);
                    if (distance < best)
                    {
                        best = distance;
                        hitInfo = new RaycastHit { collider = box, distance = distance };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        float? fixedAspect;

        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
        public float orthographicSize = 5;

        public float aspect
        {
            get { return fixedAspect ?? (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.Objects)
                {
                    if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Looks along +z: a screen point becomes a ray parallel to z through the matching world point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
            return new Ray(p, new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float x = c.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect;
            float y = c.y + (position.y / Screen.height * 2 - 1) * orthographicSize;
            return new Vector3(x, y, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float x = ((position.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width;
            float y = ((position.y - c.y) / orthographicSize + 1) / 2 * Screen.height;
            return new Vector3(x, y, position.z - c.z);
        }
    }
}
