using System;
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace PieceManager
{
    /// <summary>
    /// Material fixes for the Star Wars prefabs. Each prefab keeps the fix it was registered with,
    /// and the fixes run in registration order once the game's shaders are there, when ZNetScene
    /// wakes. Every material of every renderer under the prefab, inactive ones included, is fixed.
    /// </summary>
    public static class MaterialReplacer
    {
        public enum ShaderType
        {
            UseUnityShader
        }

        private static readonly List<(GameObject prefab, Func<Renderer, bool> renderers, Action<Material> fix)> Fixes =
            new List<(GameObject, Func<Renderer, bool>, Action<Material>)>();

        public static void RegisterGameObjectForShaderSwap(GameObject prefab, ShaderType shaderType) => Register(prefab, m => GameShader(m));

        public static void RegisterStarwarsCharacterMaterialFix(GameObject prefab) => Register(prefab, m => GameShader(m));

        public static void RegisterDoubleSidedUseUnityShader(GameObject prefab) => Register(prefab, m => DoubleSided(GameShader(m)));

        public static void RegisterWookieeFurFix(GameObject prefab) => Register(prefab, m => DoubleSided(GameShader(m)));

        public static void RegisterArmoredHumanoidForShaderSwap(GameObject prefab) => Register(prefab, m => CreatureShader(m));

        public static void RegisterFurCreatureForShaderSwap(GameObject prefab) => Register(prefab, m => DoubleSided(CreatureShader(m)));

        public static void RegisterLightsaberBlade(GameObject prefab, Color color) => Register(prefab, m => Emission(m, color));

        public static void RegisterEmissiveVfx(GameObject prefab, Color color) => Register(prefab, m => Emission(m, color));

        /// <summary>
        /// Only the renderers whose name marks a blade ("blade", "saber" or "sable", any case) glow,
        /// so the hilt and the body around an embedded blade keep their look.
        /// </summary>
        public static void RegisterEmbeddedLightsaberBlade(GameObject prefab, Color color)
        {
            Fixes.Add((prefab, IsBlade, m => Emission(m, color)));
        }

        private static void Register(GameObject prefab, Action<Material> fix) => Fixes.Add((prefab, _ => true, fix));

        private static bool IsBlade(Renderer renderer)
        {
            string name = renderer.name.ToLowerInvariant();
            return name.Contains("blade") || name.Contains("saber") || name.Contains("sable");
        }

        // The bundle carries its own copies of the game's shaders; the game's shader of the same
        // name takes their place.
        private static Material GameShader(Material material)
        {
            if (material.shader) material.shader = Shader.Find(material.shader.name);
            return material;
        }

        private static Material CreatureShader(Material material)
        {
            Texture texture = material.mainTexture;
            material.shader = Shader.Find("Custom/Creature");
            material.mainTexture = texture;
            return material;
        }

        private static void DoubleSided(Material material) => material.SetFloat("_Cull", 0f);

        private static void Emission(Material material, Color color)
        {
            material.EnableKeyword("_EMISSION");
            material.SetColor("_EmissionColor", color);
        }

        private static void ApplyAll()
        {
            foreach ((GameObject prefab, Func<Renderer, bool> renderers, Action<Material> fix) in Fixes)
            {
                if (!prefab) continue;
                foreach (Renderer renderer in prefab.GetComponentsInChildren<Renderer>(true))
                {
                    if (!renderers(renderer)) continue;
                    foreach (Material material in renderer.sharedMaterials)
                        if (material) fix(material);
                }
            }
        }

        [HarmonyPatch(typeof(ZNetScene), nameof(ZNetScene.Awake))]
        private static class ZNetSceneAwakePatch
        {
            private static void Postfix() => ApplyAll();
        }
    }
}
