// Stand-in for Unity's Application: where the game's files are, the log event, quitting, and the
// calls out to the hosting page, which are only logged here.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static readonly object sync = new object();
        private static string dataPathValue;
        private static string persistentDataPathValue;

        /// <summary>Raised by every Debug.Log* call.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Host: what Quit does instead of ending the process (a test or the Player stops its frame loop).
        /// </summary>
        public static Action quitHandler;

        /// <summary>
        /// The game's folder, the checkout root: $UNITY_DATA_PATH, or the first folder holding Game.sln
        /// above the program. The host may set it.
        /// </summary>
        public static string dataPath
        {
            get
            {
                lock (sync)
                {
                    if (dataPathValue == null)
                    {
                        dataPathValue = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                        if (string.IsNullOrEmpty(dataPathValue))
                        {
                            dataPathValue = FindCheckoutRoot();
                        }
                    }
                    return dataPathValue;
                }
            }
            set
            {
                lock (sync)
                {
                    dataPathValue = value;
                }
            }
        }

        /// <summary>
        /// A writable folder kept between runs: $UNITY_PERSISTENT_DATA_PATH, or one under the system temp
        /// folder; created when first asked for. The host may set it.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                lock (sync)
                {
                    if (persistentDataPathValue == null)
                    {
                        persistentDataPathValue = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                        if (string.IsNullOrEmpty(persistentDataPathValue))
                        {
                            persistentDataPathValue = Path.Combine(Path.GetTempPath(), "unity-player", "persistent");
                        }
                    }
                    Directory.CreateDirectory(persistentDataPathValue);
                    return persistentDataPathValue;
                }
            }
            set
            {
                lock (sync)
                {
                    persistentDataPathValue = value;
                }
            }
        }

        // The stand-in is the built player, not the editor.
        public static bool isEditor
        {
            get { return false; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Action handler = quitHandler;
            if (handler != null)
            {
                handler();
            }
            else
            {
                Environment.Exit(0);
            }
        }

        // There is no hosting web page: the call is logged.
        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log(string.Format("Application.ExternalCall {0}({1})", functionName, string.Join(", ", args)));
        }

        // No browser is opened: the address is logged.
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        internal static void CallLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            // As in Unity, a handler's exception stays out of the logging caller, and what a
            // handler logs itself reaches no handler again.
            if (handler == null || inLogHandler)
            {
                return;
            }
            inLogHandler = true;
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Exception in a log handler: " + e);
            }
            finally
            {
                inLogHandler = false;
            }
        }

        [ThreadStatic]
        private static bool inLogHandler;

        internal static bool hasLogMessageReceived
        {
            get { return logMessageReceived != null; }
        }

        private static string FindCheckoutRoot()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "Game.sln")))
                {
                    return dir.FullName;
                }
            }
            return Path.GetFullPath(AppContext.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
