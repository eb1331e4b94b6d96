// Stand-in for the Unity engine: components on game objects, and the game's assets loaded by path.
using System;
using RoR2;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        private readonly MonoBehaviour[] components;

        public GameObject(string name, params MonoBehaviour[] components)
        {
            this.name = name;
            this.components = components;
        }

        public string name
        {
            get;
        }

        public T GetComponent<T>() where T : class
        {
            return Array.Find(this.components, component => component is T) as T;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : class
        {
            return GameAssets.byPath.TryGetValue(path, out object asset) ? asset as T : null;
        }
    }
}
