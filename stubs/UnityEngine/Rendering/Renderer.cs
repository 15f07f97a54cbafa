// Stand-in for the Unity engine's Renderer and its kinds (mesh, skinned, sprite, line, trail): materials and settings kept.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        // The materials that are this renderer's own (copied by it, or given through `material`/`materials`):
        // reading `material` copies a shared material once, as the engine does. A clone owns none yet.
        [System.NonSerialized]
        Material[] owned = new Material[0];
        MaterialPropertyBlock propertyBlock;

        public bool enabled { get; set; } = true;

        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;

        public bool allowOcclusionWhenDynamic { get; set; } = true;

        public int lightmapIndex { get; set; } = -1;

        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                if (shared.Length == 0)
                {
                    shared = new Material[1];
                }
                shared[0] = value;
                Owned[0] = null;
            }
        }

        public Material material
        {
            get
            {
                if (shared.Length == 0 || shared[0] == null)
                {
                    return null;
                }
                return OwnCopy(0);
            }
            set
            {
                sharedMaterial = value;
                Owned[0] = value;
            }
        }

        // A copy of the array; each shared material is first copied for this renderer.
        public Material[] materials
        {
            get
            {
                Material[] result = new Material[shared.Length];
                for (int i = 0; i < shared.Length; i++)
                {
                    result[i] = shared[i] == null ? null : OwnCopy(i);
                }
                return result;
            }
        }

        Material[] Owned
        {
            get
            {
                if (owned.Length != shared.Length)
                {
                    System.Array.Resize(ref owned, shared.Length);
                }
                return owned;
            }
        }

        Material OwnCopy(int index)
        {
            if (!ReferenceEquals(Owned[index], shared[index]))
            {
                Material copy = new Material(shared[index]);
                copy.name = shared[index].name + " (Instance)";
                shared[index] = copy;
                owned[index] = copy;
            }
            return owned[index];
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            if (properties == null)
            {
                propertyBlock = null;
                return;
            }
            propertyBlock = new MaterialPropertyBlock();
            properties.CopyTo(propertyBlock);
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];

        public Transform rootBone { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        // How many points the line has is set in the scene, which isn't here: the list grows to the highest point set.
        readonly System.Collections.Generic.List<Vector3> positions = new System.Collections.Generic.List<Vector3>();

        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index)
            {
                positions.Add(Vector3.zero);
            }
            positions[index] = position;
        }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;

        public bool emitting { get; set; } = true;

        // Wipes the trail drawn so far: there is none to wipe.
        public void Clear()
        {
        }
    }
}
