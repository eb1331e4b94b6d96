// Stand-in for the mod loader BepInEx: the plug-in attributes, and BaseUnityPlugin with its settings file.
using System;
using System.IO;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }

        public string GUID
        {
            get;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency = 1
        }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            BepInPlugin plugin = (BepInPlugin)Attribute.GetCustomAttribute(this.GetType(), typeof(BepInPlugin));
            this.Config = new ConfigFile(Path.Combine("BepInEx", "config", plugin.GUID + ".cfg"));
        }

        public ConfigFile Config
        {
            get;
        }
    }
}
