// Stand-in for the Unity engine's Material and MaterialPropertyBlock: the shader and every value set, kept per property.
using System.Collections.Generic;

namespace UnityEngine
{
    // A property never set reads as zero (or null), as the engine reads a property its shader lacks.
    public class Material : Object
    {
        // Not readonly: Instantiate copies them (Object.CloneAsset) instead of sharing them.
        Dictionary<int, float> floats = new Dictionary<int, float>();
        Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();
        Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
        Dictionary<int, Vector2> textureScales = new Dictionary<int, Vector2>();
        Dictionary<int, Matrix4x4> matrices = new Dictionary<int, Matrix4x4>();
        HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        // A copy of another material: its shader, values and keywords.
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            floats = new Dictionary<int, float>(source.floats);
            vectors = new Dictionary<int, Vector4>(source.vectors);
            textures = new Dictionary<int, Texture>(source.textures);
            textureScales = new Dictionary<int, Vector2>(source.textureScales);
            matrices = new Dictionary<int, Matrix4x4>(source.matrices);
            keywords = new HashSet<string>(source.keywords);
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; } = 2000;

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get
            {
                Vector2 scale;
                return textureScales.TryGetValue(Shader.PropertyToID("_MainTex"), out scale) ? scale : Vector2.one;
            }
            set { textureScales[Shader.PropertyToID("_MainTex")] = value; }
        }

        /// <summary>
        /// HasProperty only reports whether a value has been set on this material. The engine
        /// instead asks whether the shader declares the property. A scale set through
        /// mainTextureScale is not counted here either.
        /// </summary>
        public bool HasProperty(string name)
        {
            int id = Shader.PropertyToID(name);
            return floats.ContainsKey(id) || vectors.ContainsKey(id) || textures.ContainsKey(id) || matrices.ContainsKey(id);
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(Shader.PropertyToID(name), value);
        }

        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(Shader.PropertyToID(name), out value) ? value : 0f;
        }

        public void SetColor(string name, Color value)
        {
            SetColor(Shader.PropertyToID(name), value);
        }

        public void SetColor(int nameID, Color value)
        {
            vectors[nameID] = value;
        }

        public Color GetColor(string name)
        {
            Vector4 value;
            return vectors.TryGetValue(Shader.PropertyToID(name), out value) ? (Color)value : new Color(0f, 0f, 0f, 0f);
        }

        public void SetVector(string name, Vector4 value)
        {
            vectors[Shader.PropertyToID(name)] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            SetTexture(Shader.PropertyToID(name), value);
        }

        public void SetTexture(int nameID, Texture value)
        {
            textures[nameID] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture value;
            return textures.TryGetValue(Shader.PropertyToID(name), out value) ? value : null;
        }

        public void SetMatrix(string name, Matrix4x4 value)
        {
            matrices[Shader.PropertyToID(name)] = value;
        }

        public void EnableKeyword(string keyword)
        {
            keywords.Add(keyword);
        }

        public void DisableKeyword(string keyword)
        {
            keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return keywords.Contains(keyword);
        }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();

        public void SetColor(string name, Color value)
        {
            vectors[Shader.PropertyToID(name)] = value;
        }

        public void SetFloat(string name, float value)
        {
            vectors[Shader.PropertyToID(name)] = new Vector4(value, 0f, 0f, 0f);
        }

        internal void CopyTo(MaterialPropertyBlock target)
        {
            target.vectors.Clear();
            foreach (KeyValuePair<int, Vector4> pair in vectors)
            {
                target.vectors[pair.Key] = pair.Value;
            }
        }
    }
}
