// Stands in for Unity's engine: the frame, time, keys and mouse, quitting and the scenes of the build.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Not Unity's: the host calls it to run the engine a frame at a time.
    public static class Engine
    {
        // The scene asked for is loaded, Update goes to every active behaviour, then physics, then what was destroyed goes.
        public static void Frame()
        {
            SceneManager.LoadPending();
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.gameObject.activeInHierarchy)
                    behaviour.Message("Update");
            Physics2D.Simulate();
            foreach (var obj in Object.doomed.ToList())
                Object.DestroyNow(obj);
            Object.doomed.Clear();
            Input.heldBefore = Input.held;
        }

        // Forgets every object, scene, key and contact, so that each test starts from nothing.
        public static void Reset()
        {
            GameObject.all.Clear();
            Object.doomed.Clear();
            Physics2D.contacts.Clear();
            SceneManager.scenes.Clear();
            Input.held = Input.heldBefore = new HashSet<KeyCode>();
            Input.mousePosition = new Vector3();
            Application.hasQuit = false;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { A, D, E, Q, R, S, W, Space, Mouse0 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = held;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);

        // Not Unity's: the host holds these keys, and only these, from the next frame on.
        public static void Hold(params KeyCode[] keys)
        {
            held = new HashSet<KeyCode>(keys);
        }
    }

    public static class Application
    {
        // Not Unity's: tells the host that Quit was called.
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static int pending = -1;

        // Not Unity's: the host adds the scenes of the build in build order, each with the code that builds it.
        public static void AddToBuild(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            pending = scenes.FindIndex(s => s.name == sceneName);
        }

        public static Scene GetActiveScene() => active;

        // At the start of a frame: every object not kept by DontDestroyOnLoad goes, then the new scene is built.
        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            foreach (var obj in GameObject.all.Where(o => o.transform.parent == null && !o.kept).ToList())
                Object.DestroyNow(obj);
            active = new Scene { name = scenes[pending].name, buildIndex = pending };
            pending = -1;
            scenes[active.buildIndex].build();
        }
    }
}
