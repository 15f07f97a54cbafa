using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DLC_ResourceManager : MonoBehaviour {
    
    public int dlcNumber = 1;
    
    
        // Список целей для текстур (можно расширить при необходимости)
    [System.Serializable]
    public class TextureTarget {
        public Renderer targetRenderer;
        public string textureName;
    }

    public TextureTarget[] textureTargets;


    void Start() {

            StartCoroutine(LoadTextures());
            
    }

    /// <summary>
    /// The same bundle is opened and unloaded again for each target, one at a time.
    /// </summary>
    public IEnumerator LoadTextures() {
        foreach (var tt in textureTargets) {
            // Формируем путь к бандлу по шаблону
            string bundlePath = string.Format("DLC/dlc_{0}_bundle", dlcNumber);

            // Асинхронная загрузка AssetBundle
            AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromFileAsync(bundlePath);
            yield return bundleRequest;
            AssetBundle bundle = bundleRequest.assetBundle;

            // A missing bundle ends the whole coroutine, so later targets keep their original
            // material.
            if (bundle == null) {
                Debug.LogError("Failed to load AssetBundle: " + bundlePath);
                yield break;
            }

            // Асинхронная загрузка текстуры из бандла
            AssetBundleRequest textureRequest = bundle.LoadAssetAsync<Texture2D>(tt.textureName);
            yield return textureRequest;
            Texture2D c = textureRequest.asset as Texture2D;
            // On a failed texture lookup, the renderer's material is left untouched and the loop
            // moves on.
            if (c != null) {
                // Создаем копию материала, чтобы изменения не влияли на другие объекты
                tt.targetRenderer.material = new Material(tt.targetRenderer.sharedMaterial);
                // This reads back the instance assigned above, so the shared material keeps its
                // texture.
                tt.targetRenderer.material.mainTexture = c;
                Debug.Log("Texture loaded from bundle: " + tt.textureName);
            } else {
                Debug.LogError("Texture not found in bundle: " + tt.textureName);
            }

            // Выгружаем бандл, чтобы не занимать лишнюю память (false - не выгружать загруженные ресурсы)
            bundle.Unload(false);
        }
    }
}
