// Stand-in for the Unity engine's Mesh, MeshFilter and CombineInstance: vertex data kept in memory; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] verticesValue = new Vector3[0];
        Color[] colorsValue = new Color[0];

        // Copies, as the engine hands out copies of the mesh's arrays.
        public Vector3[] vertices
        {
            get { return (Vector3[])verticesValue.Clone(); }
            set { verticesValue = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public Color[] colors
        {
            get { return (Color[])colorsValue.Clone(); }
            set { colorsValue = value == null ? new Color[0] : (Color[])value.Clone(); }
        }

        // This mesh becomes the given meshes' vertices moved by their matrices, one after the other.
        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> combinedVertices = new List<Vector3>();
            List<Color> combinedColors = new List<Color>();
            bool anyColors = false;
            foreach (CombineInstance instance in combine)
            {
                if (instance.mesh == null)
                {
                    continue;
                }
                foreach (Vector3 vertex in instance.mesh.verticesValue)
                {
                    combinedVertices.Add(instance.transform.MultiplyPoint3x4(vertex));
                }
                Color[] meshColors = instance.mesh.colorsValue;
                anyColors |= meshColors.Length > 0;
                for (int i = 0; i < instance.mesh.verticesValue.Length; i++)
                {
                    combinedColors.Add(i < meshColors.Length ? meshColors[i] : Color.white);
                }
            }
            verticesValue = combinedVertices.ToArray();
            colorsValue = anyColors ? combinedColors.ToArray() : new Color[0];
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }

        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh meshValue;
        // A clone shares the mesh without owning it, as the renderer's materials.
        [System.NonSerialized]
        bool ownsMesh;

        public Mesh sharedMesh
        {
            get { return meshValue; }
            set
            {
                meshValue = value;
                ownsMesh = false;
            }
        }

        // The first read copies a shared mesh for this filter alone (or makes an empty one), as the engine does.
        public Mesh mesh
        {
            get
            {
                if (meshValue == null)
                {
                    meshValue = new Mesh();
                    ownsMesh = true;
                }
                else if (!ownsMesh)
                {
                    Mesh copy = (Mesh)Instantiate(meshValue);
                    copy.name = meshValue.name + " Instance";
                    meshValue = copy;
                    ownsMesh = true;
                }
                return meshValue;
            }
            set
            {
                meshValue = value;
                ownsMesh = true;
            }
        }
    }
}
