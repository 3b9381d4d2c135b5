// Stand-in only, not part of Unity's API: what the Unity player itself does around the scripts,
// for the host program and the tests. It runs frames, holds the mouse buttons, names the product,
// sends pause and quit, and keeps the device's Java calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static float sGameTime;
        private static readonly List<KeyValuePair<Object, float>> sDestroyAt = new List<KeyValuePair<Object, float>>();

        public static readonly List<string> JavaCalls = new List<string>();

        public static readonly Dictionary<string, object> JavaAnswers = new Dictionary<string, object>();

        // One frame of that many real seconds: Start once, then Update, on every enabled script of
        // an active object, then the timed Destroys that are due.
        public static void Frame(float seconds)
        {
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            sGameTime += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.enabled && !script.mDestroyed)
                {
                    if (!script.mStarted)
                    {
                        script.mStarted = true;
                        script.Call("Start", null);
                    }
                    script.Call("Update", null);
                }
            }
            foreach (KeyValuePair<Object, float> due in sDestroyAt.ToArray())
            {
                if (due.Value <= sGameTime)
                {
                    sDestroyAt.Remove(due);
                    Object.Destroy(due.Key);
                }
            }
            Input.sHeld.CopyTo(Input.sHeldBefore, 0);
        }

        public static void SetMouseButton(int button, bool held)
        {
            Input.sHeld[button] = held;
        }

        public static void SetProductName(string name)
        {
            Application.productName = name;
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call("OnApplicationPause", paused);
            }
        }

        // Sends OnApplicationQuit, then unloads the scene, as the player does.
        public static void Quit()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call("OnApplicationQuit", null);
            }
            foreach (GameObject go in GameObject.sScene.ToArray())
            {
                go.DestroyTree();
            }
            sDestroyAt.Clear();
        }

        internal static void DestroyLater(Object obj, float seconds)
        {
            sDestroyAt.Add(new KeyValuePair<Object, float>(obj, sGameTime + seconds));
        }

        private static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.sScene.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.mComponents.ToArray())
                    {
                        if (component is MonoBehaviour)
                        {
                            scripts.Add((MonoBehaviour)component);
                        }
                    }
                }
            }
            return scripts;
        }
    }
}
