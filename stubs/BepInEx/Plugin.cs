// Stand-in for the BepInEx loader's plug-in side: the plug-in attribute and base class, the
// config path that the host sets, and the helper that runs work on the game's thread.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID;

        public string GUID { get; }
    }

    public static class Paths
    {
        public static string ConfigPath { get; set; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), false);
        }

        public ConfigFile Config { get; }
    }

    // Runs work handed over from other threads on the game's thread, at its next Update.
    public class ThreadingHelper : MonoBehaviour, ISynchronizeInvoke
    {
        private static ThreadingHelper s_instance;
        private readonly ConcurrentQueue<Task<object>> m_queue = new ConcurrentQueue<Task<object>>();

        public static ISynchronizeInvoke SynchronizingObject =>
            s_instance ? s_instance : s_instance = new GameObject("BepInEx_ThreadingHelper").AddComponent<ThreadingHelper>();

        // Every caller goes through the queue, which the game's thread empties each frame.
        public bool InvokeRequired => true;

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            var work = new Task<object>(() => method.DynamicInvoke(args));
            m_queue.Enqueue(work);
            return work;
        }

        public object EndInvoke(IAsyncResult result) => ((Task<object>)result).Result;

        public object Invoke(Delegate method, object[] args) => EndInvoke(BeginInvoke(method, args));

        private void Update()
        {
            while (m_queue.TryDequeue(out Task<object> work)) work.RunSynchronously();
        }
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    // Writes "[Level:Source] text" lines to the console.
    public class ManualLogSource
    {
        public ManualLogSource(string sourceName) => SourceName = sourceName;

        public string SourceName { get; }

        public void LogDebug(object data) => Log("Debug", data);
        public void LogInfo(object data) => Log("Info", data);
        public void LogWarning(object data) => Log("Warning", data);
        public void LogError(object data) => Log("Error", data);

        private void Log(string level, object data) => Console.WriteLine($"[{level}:{SourceName}] {data}");
    }
}
