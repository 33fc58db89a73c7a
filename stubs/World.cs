// Stand-in for Unity's physics, terrain, GUI, camera and application calls that src/ makes:
// Physics.Raycast against sphere colliders, Terrain height from a grid, GUI drawing, quitting, URLs
// and scene loads. Not Unity: nothing is rendered; what a player would see is kept in Host.log, and a
// scene asked for in Host.sceneAsked, for the host to build.
using System;
using System.Linq;

namespace UnityEngine
{
    // A plain sphere of radius around its transform's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // Every layer but Ignore Raycast (2), as Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, ~(1 << 2));
        }

        // The nearest collider on the mask's layers that the ray enters within maxDistance; a ray
        // that starts inside a collider does not hit it.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float length = Vector3.Distance(direction, Vector3.zero);
            Vector3 d = direction * (1f / length);
            foreach (Collider collider in Host.Live<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 center = collider.transform.position;
                Vector3 toOrigin = origin + center * -1f;
                float b = toOrigin.x * d.x + toOrigin.y * d.y + toOrigin.z * d.z;
                float c = toOrigin.x * toOrigin.x + toOrigin.y * toOrigin.y + toOrigin.z * toOrigin.z - collider.radius * collider.radius;
                if (c <= 0f || b * b - c < 0f)
                    continue;
                float t = -b - (float)Math.Sqrt(b * b - c);
                if (t < 0f || t > maxDistance || (hitInfo.collider && t >= hitInfo.distance))
                    continue;
                hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = collider };
            }
            return hitInfo.collider;
        }
    }

    // Heights on a grid of cellSize squares from the terrain's position, x along the first index
    // and z along the second; a sample takes the nearest point, measured from the terrain's origin.
    public class Terrain : Component
    {
        public float[,] heights = new float[1, 1];
        public float cellSize = 1f;

        public static Terrain activeTerrain => Host.Live<Terrain>().FirstOrDefault();

        public float SampleHeight(Vector3 worldPosition)
        {
            int i = (int)Math.Round((worldPosition.x - this.transform.position.x) / this.cellSize);
            int j = (int)Math.Round((worldPosition.z - this.transform.position.z) / this.cellSize);
            return this.heights[Math.Clamp(i, 0, this.heights.GetLength(0) - 1), Math.Clamp(j, 0, this.heights.GetLength(1) - 1)];
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f));

        // Logs where on the screen the texture lands, through matrix.
        public static void DrawTexture(Rect position, Texture image)
        {
            Host.Log(string.Format("draw {0} at {1},{2} {3}x{4}", image?.name, position.x * matrix.m00 + matrix.m03,
                position.y * matrix.m11 + matrix.m13, position.width * matrix.m00, position.height * matrix.m11));
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.Log("quit");
        }

        public static void OpenURL(string url)
        {
            Host.Log("open " + url);
        }

        public static void LoadLevel(int index)
        {
            Host.sceneAsked = index.ToString();
            Host.Log("load level " + index);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.sceneAsked = sceneName;
            Host.Log("load scene " + sceneName);
        }
    }
}
