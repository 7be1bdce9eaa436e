// Stand-in for the game engine's rendering, GUI, camera, sound and saved-data types (Unity 4
// API). Nothing is drawn or heard: these hold the values the scripts set, map screen points
// through the camera, hit-test GUI elements and keep PlayerPrefs in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(string textureName) { name = textureName; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Color color = Color.white;
        public Material(string materialName) { name = materialName; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public int subMeshCount { get { return 1; } }
        public int[] GetTriangles(int submesh) { return triangles; }
        /// <summary>
        /// The body is empty: Unity reorders the mesh data for the GPU, but here nothing changes.
        /// </summary>
        public void Optimize() { }

        /// <summary>
        /// Joins the meshes, each moved by its matrix.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> allVertices = new List<Vector3>();
            List<int> allTriangles = new List<int>();
            foreach (CombineInstance part in combine)
            {
                if (part.mesh == null)
                {
                    continue;
                }
                foreach (int index in part.mesh.triangles)
                {
                    allTriangles.Add(index + allVertices.Count);
                }
                foreach (Vector3 v in part.mesh.vertices)
                {
                    allVertices.Add(part.transform.MultiplyPoint(v));
                }
            }
            // Normals and uv keep their old values here, while Unity's CombineMeshes joins them
            // along with the vertices and triangles.
            vertices = allVertices.ToArray();
            triangles = allTriangles.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Unity's mesh getter gives the object its own copy of the shared mesh, but here both
        /// names are the same object, so an edit reaches every user of it.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        internal bool mbVisible;
        /// <summary>
        /// Unity's material getter likewise makes a copy for each renderer, but here setting a
        /// color through material changes the shared one.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return new Material[] { sharedMaterial }; } }

        /// <summary>
        /// Sends OnBecameVisible when a shown renderer comes into an enabled camera's view, and
        /// OnBecameInvisible when it leaves it or is hidden.
        /// </summary>
        internal static void CheckVisibility(List<GameObject> scene)
        {
            List<Camera> cameras = Camera.Enabled();
            foreach (GameObject go in scene.ToArray())
            {
                Renderer r = go.GetComponent<Renderer>();
                if (r == null)
                {
                    continue;
                }
                bool visible = false;
                if (r.enabled && go.activeInHierarchy)
                {
                    foreach (Camera c in cameras)
                    {
                        visible |= c.Sees(go.transform.position);
                    }
                }
                if (visible != r.mbVisible)
                {
                    r.mbVisible = visible;
                    foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
                    {
                        Host.Send(script, visible ? "OnBecameVisible" : "OnBecameInvisible");
                    }
                }
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
    }

    /// <summary>
    /// A GUI element sits at its transform's viewport position (0..1); its size is its scale in
    /// viewport units plus the pixel inset.
    /// </summary>
    public class GUIElement : Behaviour
    {
        public Rect pixelInset;

        internal virtual Vector2 PixelSize()
        {
            Vector3 scale = transform.lossyScale;
            return new Vector2(Math.Abs(scale.x) * Screen.width + pixelInset.width, Math.Abs(scale.y) * Screen.height + pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) { return HitTest(screenPosition, null); }
        public bool HitTest(Vector3 screenPosition, Camera camera)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }
            Vector2 size = PixelSize();
            Vector3 p = transform.position;
            Rect rect = new Rect(p.x * Screen.width + pixelInset.x - size.x / 2, p.y * Screen.height + pixelInset.y - size.y / 2, size.x, size.y);
            return size.x > 0 && size.y > 0 && rect.Contains(screenPosition);
        }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
    }

    /// <summary>
    /// Its size follows its text: half the font size wide a letter, the font size high.
    /// </summary>
    public class GUIText : GUIElement
    {
        public string text = string.Empty;
        public int fontSize = 24;

        internal override Vector2 PixelSize()
        {
            int size = fontSize == 0 ? 16 : fontSize;
            return new Vector2(Math.Max(1, (text ?? string.Empty).Length) * size * 0.5f + pixelInset.width, size + pixelInset.height);
        }
    }

    /// <summary>
    /// Orthographic, looking along +z; rotation is not used.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Enabled())
                {
                    if (c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        internal static List<Camera> Enabled()
        {
            List<Camera> cameras = new List<Camera>();
            foreach (GameObject go in Host.SceneObjects())
            {
                Camera c = go.GetComponent<Camera>();
                if (c != null && c.enabled && go.activeInHierarchy)
                {
                    cameras.Add(c);
                }
            }
            return cameras;
        }

        internal bool Sees(Vector3 world)
        {
            Vector3 offset = world - transform.position;
            // A point up to one unit past the edge of the view still counts as seen, whereas Unity
            // culls by the renderer's bounds, not its position.
            return Math.Abs(offset.x) <= orthographicSize * aspect + 1f && Math.Abs(offset.y) <= orthographicSize + 1f;
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                p.y + (screen.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3(((world.x - p.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((world.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, world.z - p.z);
        }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0)), Vector3.forward);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string clipName) { name = clipName; }
    }

    /// <summary>
    /// Keeps what would be heard: the clip, the volume, and whether it plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        /// <summary>
        /// isPlaying stays true after Play until Stop is called, whereas in Unity it turns false
        /// when a non-looping clip ends.
        /// </summary>
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// The body is empty, so nothing is recorded for a one-shot, where Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
    }

    /// <summary>
    /// Saved in a file (FilePath) at each change, so saved data outlives the program.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "playerprefs.txt";
        static Dictionary<string, string> mValues;

        static Dictionary<string, string> Values
        {
            get
            {
                if (mValues == null)
                {
                    mValues = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                mValues[line.Substring(0, tab)] = line.Substring(tab + 1);
                            }
                        }
                    }
                }
                return mValues;
            }
        }

        /// <summary>
        /// Forgets what was read, so the next access reads FilePath again.
        /// </summary>
        public static void Reload() { mValues = null; }

        static string Get(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : null;
        }
        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key) { return Get(key) != null; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            float value;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> entry in Values)
            {
                lines.Add(entry.Key + "\t" + entry.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
