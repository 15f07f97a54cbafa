/*
 * On left click, casts a ray from the main camera and turns the hit UV into pixel coordinates. It
 * reads that pixel from imageMap and logs the entry in texts at the index of the matching entry in
 * colors.
 */
using UnityEngine;

public class TestColorDetect : MonoBehaviour
{
    public float rayDistance; // максимальная дистанция луча для получения цвета
    public Color[] colors; // цвета переходящие в слова
    public string[] texts;
    public Texture2D imageMap;

    /// <summary>
    /// Colors must match exactly. Returns -1 when none does, and Update then logs nothing.
    /// </summary>
    int FindIndexFromColor(Color color)
    {
        for (int i = 0; i < colors.Length; i++)
        {
            if (colors[i] == color)
            {
                return i;
            }
        }

        return -1;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rayHit;
            if (Physics.Raycast(ray, out rayHit, rayDistance))
            {
                MeshRenderer meshRenderer = rayHit.transform.GetComponent<MeshRenderer>();
                Texture2D tex = meshRenderer.material.mainTexture as Texture2D;

                // The UV is scaled by the hit material's texture size and tiling, but the pixel is
                // read from imageMap. textureCoord carries real values only for mesh collider
                // hits.
                Vector2 pixelUV = rayHit.textureCoord;
                pixelUV.x *= tex.width;
                pixelUV.y *= tex.height;

                Vector2 tiling = meshRenderer.material.mainTextureScale;

                Color color = imageMap.GetPixel(Mathf.FloorToInt(pixelUV.x * tiling.x), Mathf.FloorToInt(pixelUV.y * tiling.y));
                int index = FindIndexFromColor(color);
                if (index >= 0)
                {
                    Debug.Log(texts[index]);
                }
            }
        }
    }
}
