/*
 * Outlines a sprite by creating eight child sprite renderers in Start. Each LateUpdate copies the
 * parent's sprite, material, sorting layer and lighting settings to every child and tints it with
 * outlineColor. It then places each child a few screen pixels away in one of eight compass
 * directions and converts that point back to world space through the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class BordoSprite : MonoBehaviour
{


    /// <summary>
    /// When true, offsets double once either screen dimension exceeds doubleResolution pixels.
    /// </summary>
    public bool resolutionDependant;

    private SpriteRenderer spriteRenderer;
    private Renderer meshRenderer;

    /// <summary>
    /// Outline thickness in screen pixels, before any resolution doubling.
    /// </summary>
    public float pixelSize = 1f;
    public Color outlineColor = Color.black;
    public int doubleResolution = 1024;





    void Start()
    {
        // Either background setting equal to 2 turns the component off before any child is made,
        // so LateUpdate never runs.
        if (PlayerPrefs.GetInt("Sfondo0") == 2 || PlayerPrefs.GetInt("Sfondo1") == 2)
        {
            GetComponent<BordoSprite>().enabled = false;
            return;
        }
        GetComponent<LerpIniziale>().coloreFinale = Color.white;

        spriteRenderer = GetComponent<SpriteRenderer>();
        meshRenderer = GetComponent<Renderer>();
        for (int i = 0; i < 8; i++)
        {
            GameObject child = new GameObject("outline", typeof(SpriteRenderer));
            child.transform.parent = transform;
            child.transform.localScale = new Vector3(1, 1, 1);
            Renderer childMeshRenderer = child.GetComponent<Renderer>();
            // Each child starts with its own copy of the parent's material, but LateUpdate later
            // assigns the parent's material directly.
            childMeshRenderer.material = new Material(meshRenderer.material);
            childMeshRenderer.castShadows = false;
            childMeshRenderer.receiveShadows = false;
            childMeshRenderer.sortingLayerID = meshRenderer.sortingLayerID;
            childMeshRenderer.sortingLayerName = meshRenderer.sortingLayerName;
        }
    }

    void LateUpdate()
    {

        // Screen point of the parent; its z is the camera depth of a point 0.4 world units further
        // along z, reused by ScreenToWorldPoint below.
        Vector3 position = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.4f));


        // Squaring fades the outline faster than the sprite: a parent alpha of 0.5 gives an
        // outline alpha of 0.25.
        outlineColor.a = spriteRenderer.color.a * spriteRenderer.color.a;
        for (int i = 0, count = transform.childCount; i != count; ++i)
        {
            SpriteRenderer childRenderer = transform.GetChild(i).GetComponent<SpriteRenderer>();
            childRenderer.color = outlineColor;
            childRenderer.hideFlags = spriteRenderer.hideFlags;
            childRenderer.lightmapIndex = spriteRenderer.lightmapIndex;
            childRenderer.lightmapScaleOffset = spriteRenderer.lightmapScaleOffset;
            childRenderer.material = spriteRenderer.material;
            childRenderer.probeAnchor = spriteRenderer.probeAnchor;
            childRenderer.sortingLayerID = spriteRenderer.sortingLayerID;
            childRenderer.sprite = spriteRenderer.sprite;
            // This defines a threshold resolution at which the pixel size is doubled
            bool higherRes = resolutionDependant && (Screen.width > doubleResolution || Screen.height > doubleResolution);

            // Example: with pixelSize 1, resolutionDependant on, a 1920x1080 screen and
            // doubleResolution 1024, child 1 moves (2, 2) pixels up and right.
            Vector3 offset = GetOffset(i) * (higherRes ? 2f * pixelSize : pixelSize);
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(position + offset);


            childRenderer.transform.position = worldPosition;

            Renderer childMeshRenderer = transform.GetChild(i).GetComponent<Renderer>();
            childMeshRenderer.sortingLayerID = meshRenderer.sortingLayerID;
            childMeshRenderer.sortingLayerName = meshRenderer.sortingLayerName;
        }
    }

    private Vector3 GetOffset(int i)
    {
        // Index 0 points up and the rest go clockwise to 7, up-left; a negative index yields a
        // negative remainder and the zero offset.
        switch (i % 8)
        {
            case 0:
                return new Vector3(0, 1, 0);
            case 1:
                return new Vector3(1, 1, 0);
            case 2:
                return new Vector3(1, 0, 0);
            case 3:
                return new Vector3(1, -1, 0);
            case 4:
                return new Vector3(0, -1, 0);
            case 5:
                return new Vector3(-1, -1, 0);
            case 6:
                return new Vector3(-1, 0, 0);
            case 7:
                return new Vector3(-1, 1, 0);
            default:
                return Vector3.zero;
        }
    }
}
