// Stand-in for Unity's frame loop, time, input and physics: the host drives the frames, and the
// world has no colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float fixedDeltaTime { get; private set; } = 0.02f;

        internal static void Advance(float dt)
        {
            time += dt;
            fixedDeltaTime = dt;
        }
    }

    // The host's frame driver: advances Time.time, then calls FixedUpdate and Update on every live
    // MonoBehaviour that has woken.
    public static class FrameDriver
    {
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            List<MonoBehaviour> live = GameObject.s_all.ToList()
                .Where(go => go.activeInHierarchy)
                .SelectMany(go => go.m_components.OfType<MonoBehaviour>())
                .Where(behaviour => behaviour.m_awoken).ToList();
            foreach (MonoBehaviour behaviour in live)
                if (behaviour && behaviour.gameObject.activeInHierarchy) Magic.Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in live)
                if (behaviour && behaviour.gameObject.activeInHierarchy) Magic.Call(behaviour, "Update");
            Input.EndFrame();
        }
    }

    public enum KeyCode
    {
        None = 0,
        F = 102,
        LeftShift = 304,
        LeftControl = 306
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        // The host presses and releases keys; a key pressed counts as down until the frame ends.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && Held.Add(key)) Down.Add(key);
            if (!pressed) Held.Remove(key);
        }

        public static bool GetKey(KeyCode key) => Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Down.Contains(key);

        internal static void EndFrame() => Down.Clear();
    }

    public enum QueryTriggerInteraction
    {
        Ignore
    }

    // The world has no colliders, so nothing is ever hit.
    public static class Physics
    {
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask, QueryTriggerInteraction queryTriggerInteraction) => false;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) => false;
    }

    public struct LayerMask
    {
        private static readonly List<string> Layers = new List<string>();

        // Each layer name gets its own bit, the first time it is asked for.
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layer in layerNames)
            {
                if (!Layers.Contains(layer)) Layers.Add(layer);
                mask |= 1 << Layers.IndexOf(layer);
            }
            return mask;
        }
    }
}
