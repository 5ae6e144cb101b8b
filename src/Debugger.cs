/*
 * Sends tagged log messages to the Unity console, filtered by a global switch, a list of enabled
 * tags and optional per-tag sender lists. The first call to any Log method runs Init, which loads
 * config assets from Resources and calls their Init. innerLog applies the filters and colors each
 * message through GetColor.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

using UnityEngine;

namespace Telvano.Debugging {
    public static class Debugger {
        public delegate void OnInit();
        /// <summary>
        /// Fired once at the end of Init, after init is set, so a handler that logs does not run
        /// Init again.
        /// </summary>
        public static OnInit OnInitCallback = null;

        private static bool init = false;

        public const string DEBUGTAG_INSTANCES = "TagInstances";

        public static Dictionary<string, List<GameObject>> LogInstances = new Dictionary<string, List<GameObject>>();

        public enum LogType {
            LOG,
            LOG_ERROR,
            LOG_WARNING,
            LOG_EXCEPTION
        }

        public static bool DebugEnabled = false;

        public static List<string> EnabledTagsList = new List<string>();

        public delegate string ExtColors(string t);
        public static ExtColors ExtColorsCall = null;
        public static StringDictionary DebugColors = new StringDictionary();

        private static void Init() {
            Debug.Log("Initializing debugger...");

            // The base config is required and its Init is called directly; the project config
            // below is optional and skipped when Resources.Load finds nothing.
            DebugsTagsAbstractConfig debugConfig = Resources.Load<DebugsTagsAbstractConfig>("DebugConfig/DebugTagsConfig");
            debugConfig.Init();

            DebugsTagsAbstractConfig projectDebugConfig = Resources.Load<DebugsTagsAbstractConfig>("DebugConfig/ProjectDebugTagsConfig");

            if (projectDebugConfig != null) {
                projectDebugConfig.Init();
            }
            
            init = true;
            if (OnInitCallback != null) OnInitCallback();

            Debug.Log("Debugger initialized successfully!");
        }

        /// <summary>
        /// Lookup order is DebugColors, then ExtColorsCall, then a gray fallback; the value is a
        /// hex color without the leading '#'.
        /// </summary>
        public static string GetColor(string type) {
            if (DebugColors.ContainsKey(type)) return DebugColors[type];
            else if (ExtColorsCall != null) return ExtColorsCall(type);
            else return "888888";
        }

        public static void Log(string type, object msg, GameObject sender = null) {
            // Init runs on the first call even when DebugEnabled is false.
            if (!init) Init();

            if (DebugEnabled) {
                innerLog(type, msg, LogType.LOG, sender);
            }
        }

        public static void LogError(string type, object msg, GameObject sender = null) {
            if (!init) Init();

            if (DebugEnabled) {
                innerLog(type, msg, LogType.LOG_ERROR, sender);
            }
        }

        public static void LogWarning(string type, object msg, GameObject sender = null) {
            if (!init) Init();

            if (DebugEnabled) {
                innerLog(type, msg, LogType.LOG_WARNING, sender);
            }
        }

        public static void LogException(string type, object msg, GameObject sender = null) {
            if (!init) Init();

            if (DebugEnabled) {
                innerLog(type, msg, LogType.LOG_EXCEPTION, sender);
            }
        }

        private static string buildLogMessage(string type, object msg) {
            // For example, type "AI" colored "FF0000" with msg 5 gives <color=#FF0000>[AI]
            // 5</color>.
            return "<color=#" + GetColor(type) + ">[" + type + "] " + msg + "</color>";
        }

        private static bool shouldShowMessage(string type) {
            return EnabledTagsList.Contains(type);
        }

        private static void innerLog(string type, object msg, LogType logType, GameObject sender) {
            // Passes when the map is null or empty, when there is no sender and the tag has no
            // entry, or when the tag's list holds the sender; with {"AI": [enemyA]}, Log("AI", m,
            // enemyA) passes, Log("AI", m) fails, and Log("UI", m, enemyA) fails.
            if (LogInstances == null || LogInstances.Count == 0 || (sender == null && !LogInstances.ContainsKey(type)) || (LogInstances.ContainsKey(type) && LogInstances[type].Contains(sender))) {
                // The tag must also be in EnabledTagsList, matched case-sensitively.
                if (shouldShowMessage(type)) {
                    switch (logType) {
                        case LogType.LOG_ERROR:
                            Debug.LogError(buildLogMessage(type, msg));
                        break;

                        case LogType.LOG_WARNING:
                            Debug.LogWarning(buildLogMessage(type, msg));
                        break;

                        case LogType.LOG:
                        // LOG_EXCEPTION has no case of its own, so it lands here and prints
                        // through Debug.Log.
                        default:
                            Debug.Log(buildLogMessage(type, msg));
                        break;
                    }
                }
            }
        }
    }
}
