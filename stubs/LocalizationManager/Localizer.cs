// Replacement for the LocalizationManager library. The plug-in's words are kept per language, and
// once loaded they are added to the game's Localization for the selected language, again each
// time the game sets a language up.
using System.Collections.Generic;
using HarmonyLib;

namespace LocalizationManager
{
    public static class Localizer
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Words = new Dictionary<string, Dictionary<string, string>>();
        private static bool s_loaded;

        public static void Load()
        {
            if (s_loaded) return;
            s_loaded = true;
            new Harmony("LocalizationManager").Patch(AccessTools.Method(typeof(Localization), nameof(Localization.SetupLanguage)),
                postfix: new HarmonyMethod(typeof(Localizer), nameof(AddWords)));
            AddWords(Localization.instance);
        }

        public static void AddText(string language, string key, string text)
        {
            if (!Words.TryGetValue(language, out Dictionary<string, string> words)) Words[language] = words = new Dictionary<string, string>();
            words[key] = text;
            if (s_loaded && Localization.instance.GetSelectedLanguage() == language) Localization.instance.AddWord(key, text);
        }

        private static void AddWords(Localization __instance)
        {
            if (!Words.TryGetValue(__instance.GetSelectedLanguage(), out Dictionary<string, string> words)) return;
            foreach (KeyValuePair<string, string> word in words) __instance.AddWord(word.Key, word.Value);
        }
    }

    // A word key with its text per language; creatures and items name themselves through it.
    public class LocalizeKey
    {
        public LocalizeKey(string key) => Key = key;

        public string Key { get; }

        public LocalizeKey English(string text) => Add("English", text);
        public LocalizeKey Spanish(string text) => Add("Spanish", text);

        private LocalizeKey Add(string language, string text)
        {
            Localizer.AddText(language, Key, text);
            return this;
        }
    }
}
