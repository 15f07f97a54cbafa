// Stand-in for the Unity engine's Camera: keeps its settings, does real perspective projection math; draws nothing.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Depth = 3
    }

    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at Unity's default of 0.3 in this stub; Unity exposes it as the settable
        /// nearClipPlane.
        /// </summary>
        const float NearClipPlane = 0.3f;

        float[] cullDistances = new float[32];

        // The first enabled camera, in an active object, tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;

        public float farClipPlane { get; set; } = 1000f;

        public float orthographicSize { get; set; } = 5f;

        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        public int cullingMask { get; set; } = -1;

        public DepthTextureMode depthTextureMode { get; set; }

        public RenderTexture targetTexture { get; set; }

        public bool allowHDR { get; set; } = true;

        public bool allowMSAA { get; set; } = true;

        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;

        public bool useOcclusionCulling { get; set; } = true;

        public float[] layerCullDistances
        {
            get { return (float[])cullDistances.Clone(); }
            set
            {
                if (value == null || value.Length != 32)
                {
                    Debug.LogError("Array needs to contain exactly 32 floats for layerCullDistances.");
                    return;
                }
                cullDistances = (float[])value.Clone();
            }
        }

        // The pixels the camera covers: its rect of the target texture, or of the screen.
        float PixelWidth
        {
            get { return (targetTexture != null ? targetTexture.width : Screen.width) * rect.width; }
        }

        float PixelHeight
        {
            get { return (targetTexture != null ? targetTexture.height : Screen.height) * rect.height; }
        }

        public float aspect
        {
            get { return PixelHeight > 0f ? PixelWidth / PixelHeight : 1f; }
        }

        // From world space to the camera's space, which looks down -z as in OpenGL.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
            }
        }

        // An OpenGL-style perspective projection from fieldOfView, aspect and the clip planes.
        public Matrix4x4 projectionMatrix
        {
            // Worked out anew on each read and cannot be assigned in this stub, unlike Unity,
            // whose projectionMatrix can be set.
            get
            {
                float cotangent = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                Matrix4x4 projection = Matrix4x4.zero;
                projection.m00 = cotangent / aspect;
                projection.m11 = cotangent;
                projection.m22 = -(farClipPlane + NearClipPlane) / (farClipPlane - NearClipPlane);
                projection.m23 = -2f * farClipPlane * NearClipPlane / (farClipPlane - NearClipPlane);
                projection.m32 = -1f;
                return projection;
            }
        }

        /// <summary>
        /// Draws nothing in this stub, where Unity renders the camera's view into its target.
        /// </summary>
        public void Render()
        {
        }

        public bool RenderToCubemap(Cubemap cubemap)
        {
            // True for any cubemap given, with nothing rendered into it; Unity renders the scene
            // into the cubemap's six faces.
            return cubemap != null;
        }

        // x and y from 0 to 1 across the camera's view, z the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float depth = local.z;
            if (Mathf.Approximately(depth, 0f))
            {
                return new Vector3(0.5f, 0.5f, 0f);
            }
            float x = 0.5f + 0.5f * local.x / (depth * tanHalf * aspect);
            float y = 0.5f + 0.5f * local.y / (depth * tanHalf);
            return new Vector3(x, y, depth);
        }

        // A ray from the near plane at a screen pixel, away from the camera.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float screenWidth = targetTexture != null ? targetTexture.width : Screen.width;
            float screenHeight = targetTexture != null ? targetTexture.height : Screen.height;
            float viewportX = (pos.x - rect.x * screenWidth) / PixelWidth;
            float viewportY = (pos.y - rect.y * screenHeight) / PixelHeight;
            float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3((viewportX * 2f - 1f) * tanHalf * aspect, (viewportY * 2f - 1f) * tanHalf, 1f) * NearClipPlane;
            Vector3 origin = transform.position + transform.rotation * local;
            return new Ray(origin, origin - transform.position);
        }
    }
}
