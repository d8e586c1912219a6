// Stand-in for Unity's AssetBundle. The art is not here: a bundle is plain text, one prefab a
// line, "Name Component ... /child ...", and loading it gives each prefab as a template that
// never wakes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
                var prefab = new GameObject(parts[0]) { m_prefab = true };
                foreach (string part in parts.Skip(1))
                {
                    if (part.StartsWith("/")) new GameObject(part.Substring(1)).transform.SetParent(prefab.transform, false);
                    else prefab.AddComponent(FindType(part));
                }
                bundle.m_prefabs[prefab.name] = prefab;
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object => m_prefabs.TryGetValue(name, out GameObject prefab) ? prefab as T : null;

        private static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(name)).FirstOrDefault(type => type != null)
            ?? throw new TypeLoadException($"No component type '{name}' is loaded.");
    }
}
