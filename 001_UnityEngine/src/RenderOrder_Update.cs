using UnityEngine;

[ExecuteAlways]
public class RenderOrder_Update : MonoBehaviour
{
    public int customQueue = 2500;
    void Update()
    {
        // Получаем компонент Renderer (может быть MeshRenderer, SpriteRenderer и т.п.)
        Renderer rend = GetComponent<Renderer>();
        // sharedMaterial changes every renderer using this material. In the editor it also changes
        // the asset.
        if (rend != null && rend.sharedMaterial != null)
        {
            // Устанавливаем значение renderQueue материала
            rend.sharedMaterial.renderQueue = customQueue;
        }
    }
}
