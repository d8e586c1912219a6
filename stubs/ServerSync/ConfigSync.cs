// Replacement for the ServerSync library. It records which entries are synced and which one
// locks the configuration; with no game server here, this machine is the source of truth and
// every value stays local.
using System.Collections.Generic;
using BepInEx.Configuration;

namespace ServerSync
{
    public class ConfigSync
    {
        public ConfigSync(string name) => Name = name;

        public string Name { get; }
        public string DisplayName { get; set; }
        public string CurrentVersion { get; set; }
        public string MinimumRequiredVersion { get; set; }
        public ConfigEntryBase LockingEntry { get; private set; }
        public List<OwnConfigEntryBase> Entries { get; } = new List<OwnConfigEntryBase>();

        public void AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig) => LockingEntry = lockingConfig;

        public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
        {
            var synced = new SyncedConfigEntry<T>(configEntry);
            Entries.Add(synced);
            return synced;
        }
    }

    public abstract class OwnConfigEntryBase
    {
        protected OwnConfigEntryBase(ConfigEntryBase baseConfig) => BaseConfig = baseConfig;

        public ConfigEntryBase BaseConfig { get; }
        // False keeps the local value even while the configuration is locked.
        public bool SynchronizedConfig { get; set; } = true;
    }

    public class SyncedConfigEntry<T> : OwnConfigEntryBase
    {
        public SyncedConfigEntry(ConfigEntry<T> sourceConfig) : base(sourceConfig)
        {
        }
    }
}
