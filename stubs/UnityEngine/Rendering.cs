// Stand-in for Unity's rendering types: materials, shaders and renderers as plain data; nothing
// is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> Loaded = new Dictionary<string, Shader>();

        // The game's shader of that name: one shader per name.
        public static Shader Find(string name)
        {
            // Any name gives a shader here, made on the first request for it; Unity's Shader.Find
            // returns null for a name it cannot find.
            if (!Loaded.TryGetValue(name, out Shader shader)) Loaded[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private readonly HashSet<string> m_keywords = new HashSet<string>();
        // The renderer whose own copy this is, if any.
        internal Renderer m_owner;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            m_colors = new Dictionary<string, Color>(source.m_colors);
            m_floats = new Dictionary<string, float>(source.m_floats);
            m_keywords = new HashSet<string>(source.m_keywords);
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        public void SetColor(string propertyName, Color value) => m_colors[propertyName] = value;
        public Color GetColor(string propertyName) => m_colors.TryGetValue(propertyName, out Color value) ? value : new Color(1f, 1f, 1f);
        public void SetFloat(string propertyName, float value) => m_floats[propertyName] = value;
        public float GetFloat(string propertyName) => m_floats.TryGetValue(propertyName, out float value) ? value : 0f;
        public void EnableKeyword(string keyword) => m_keywords.Add(keyword);
        public bool IsKeywordEnabled(string keyword) => m_keywords.Contains(keyword);
    }

    public class Renderer : Component
    {
        private Material[] m_materials = Array.Empty<Material>();

        public Material[] sharedMaterials
        {
            get => (Material[])m_materials.Clone();
            set => m_materials = (Material[])value.Clone();
        }

        // The renderer's own copies: each shared material is copied the first time it is asked for.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++)
                {
                    if (m_materials[i] == null || m_materials[i].m_owner == this) continue;
                    m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)", m_owner = this };
                }
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                foreach (Material material in value.Where(material => material != null)) material.m_owner = this;
            }
        }

        public Material material => materials.FirstOrDefault();
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
