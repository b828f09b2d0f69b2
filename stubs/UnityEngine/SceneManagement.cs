/*
 * Stand-in for Unity's SceneManagement, written for this project: scenes are builders that the
 * example registers in build order; a load happens at the end of the frame. Not the real engine.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<Action> builders = new List<Action>();
        static Scene active = new Scene { buildIndex = -1 };
        static int pending = -1;

        /// <summary>Stand-in only: adds a scene at the next build index; the builder creates its objects.</summary>
        public static void AddScene(string name, Action builder)
        {
            scenes.Add(new Scene { name = name, buildIndex = scenes.Count });
            builders.Add(builder);
        }

        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.name == sceneName);

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => active;

        // Everything not kept by DontDestroyOnLoad goes, then the scene's settings and builder come in.
        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = scenes[pending];
            pending = -1;
            Engine.Unload();
            RenderSettings.Reset();
            Engine.Build(builders[active.buildIndex]);
        }
    }
}
