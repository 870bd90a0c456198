using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DownloadCfdi.Tests
{
    /// <summary>
    /// Gives a test its own folder and points an app setting of the program at a value of its own.
    /// </summary>
    static class TestSettings
    {
        /// <summary>
        /// The tests' domain gets this assembly as its entry assembly, as the program's own domain
        /// has one (the program reads its version from it), a database of the run's own, and enough
        /// pool threads for the servers the tests start.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void StartRun()
        {
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(TestSettings).Assembly.Location);
            // Mono's System.Web puts its own configuration system in place on first use (the program's
            // HttpUtility calls), which would drop the settings changed before: it goes first.
            System.Web.HttpUtility.HtmlEncode(string.Empty);
            Set("DbLocation", NewFolder());
            // The stand-in servers run in this process and share its thread pool with the program,
            // whose calls wait on pool threads.
            System.Threading.ThreadPool.SetMinThreads(32, 32);
        }

        static void Main()
        {
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "DownloadCfdiTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Set(string key, string value)
        {
            var settings = ConfigurationManager.AppSettings;
            // Mono builds the collection anew from the loaded configuration on every read.
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
            if (system?.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(system) is Configuration config)
            {
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                return;
            }
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            settings[key] = value;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
