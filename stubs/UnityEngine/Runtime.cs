// Stand-in for the Unity engine: time, input, logging, application, scenes, 2D physics, sprites
// and UI text, as the scripts call them. The host sets the input and registers the scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        E,
        Space
    }

    public enum Space
    {
        World,
        Self
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host before each frame: each axis -1, 0 or 1, and the keys pressed.
        /// </summary>
        public static Dictionary<string, float> axes = new Dictionary<string, float> { ["Horizontal"] = 0, ["Vertical"] = 0 };
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes[axisName];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// No renderer: nothing is drawn.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the host stops when it is.
        /// </summary>
        public static bool hasQuit;

        public static string version => Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+')[0];

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>
    /// A box of the given size around its object's position.
    /// </summary>
    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            return MathF.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2
                && MathF.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
        }

        /// <summary>
        /// Where, as a fraction of the segment, the segment first enters the box.
        /// </summary>
        internal bool Crosses(Vector2 start, Vector2 end, out float enter)
        {
            float[] from = { start.x, start.y }, along = { end.x - start.x, end.y - start.y };
            float[] centre = { transform.position.x, transform.position.y }, half = { size.x / 2, size.y / 2 };
            enter = 0;
            float exit = 1;
            for (int axis = 0; axis < 2; axis++)
            {
                if (along[axis] == 0)
                {
                    if (MathF.Abs(from[axis] - centre[axis]) > half[axis])
                    {
                        return false;
                    }
                }
                else
                {
                    float low = (centre[axis] - half[axis] - from[axis]) / along[axis];
                    float high = (centre[axis] + half[axis] - from[axis]) / along[axis];
                    enter = MathF.Max(enter, MathF.Min(low, high));
                    exit = MathF.Min(exit, MathF.Max(low, high));
                }
            }
            return enter <= exit;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest non-trigger collider that the segment crosses.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                if (!collider.isTrigger && collider.Crosses(start, end, out float enter) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene builders by build index, registered by the host in place of the build
        /// settings, and the index last loaded.
        /// </summary>
        public static List<Action> scenes = new List<Action>();
        public static int loadedScene = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
            loadedScene = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
