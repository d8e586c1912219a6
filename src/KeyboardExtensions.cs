/*
 * Reads a BepInEx KeyboardShortcut through Unity's legacy Input: IsKeyDown reports the frame its
 * main key goes down, IsKeyHeld every frame it stays held, and both require every modifier to be
 * held.
 */
using System.Linq;
using BepInEx.Configuration;
using UnityEngine;

namespace StarwarsMobs
{
    public static class KeyboardExtensions
    {
        public static bool IsKeyDown(this KeyboardShortcut shortcut)
        {
            // A shortcut whose MainKey is None never counts as pressed, whatever its modifiers.
            return shortcut.MainKey != KeyCode.None && Input.GetKeyDown(shortcut.MainKey) &&
                   shortcut.Modifiers.All(Input.GetKey);
        }

        public static bool IsKeyHeld(this KeyboardShortcut shortcut)
        {
            return shortcut.MainKey != KeyCode.None && Input.GetKey(shortcut.MainKey) &&
                   shortcut.Modifiers.All(Input.GetKey);
        }
    }
}
