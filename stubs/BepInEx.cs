// Stand-in for the mod loader, which no registry here serves: only what Plugin.cs uses.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx
{
    /// <summary>
    /// Binds settings from a file named for the plug-in's GUID; unlike BepInEx, which saves every
    /// bound entry, each save here rewrites the file with only one.
    /// </summary>
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID = guid;
    }

    public class BaseUnityPlugin
    {
        protected ConfigFile Config { get; }

        public BaseUnityPlugin()
        {
            Config = new ConfigFile(GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile(string path)
    {
        public bool SaveOnConfigSet;

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var line = File.Exists(path) ? File.ReadLines(path).FirstOrDefault(l => l.StartsWith(key + " =")) : null;
            var entry = new ConfigEntry<T> { Value = line == null ? defaultValue : (T)Convert.ChangeType(line.Split('=')[1].Trim(), typeof(T)) };
            if (SaveOnConfigSet)
            {
                File.WriteAllText(path, $"[{section}]\n{key} = {entry.Value}\n");
            }
            return entry;
        }
    }

    public class ConfigEntry<T>
    {
        public T Value;
    }
}
