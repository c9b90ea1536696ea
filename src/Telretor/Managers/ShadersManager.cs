/*
 * Lowers the global shader LOD ceiling to 1000 while the application is paused and raises it to
 * 9001 on resume, once Initialize has subscribed to the pause events.
 */
using UnityEngine;

namespace Telretor.Managers {
    public static class ShadersManager {
        #region Initialize
        public static void Initialize() {
            Subscribe();
        }

        static void Subscribe() {
            Events.ApplicationPaused += OnApplicationPaused;
            Events.ApplicationResumed += OnApplicationResumed;
        }
        #endregion

        static void OnApplicationPaused(bool sound) {
            Shader.globalMaximumLOD = 1000;
        }

        static void OnApplicationResumed() {
            Shader.globalMaximumLOD = 9001;
        }
    }
}
