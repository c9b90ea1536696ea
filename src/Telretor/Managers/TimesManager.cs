/*
 * Stops game time on pause by zeroing Time.timeScale, keeping the earlier scale in a static field
 * for the resume handler to restore.
 */
using UnityEngine;

namespace Telretor.Managers {
    public static class TimesManager {
        static float previousTimeScale;

        #region Initialize
        public static void Initialize() {
            Subscribe();
        }

        static void Subscribe() {
            Events.ApplicationPaused += OnApplicationPaused;
            Events.ApplicationResumed += OnApplicationResumed;
        }
        #endregion

        static void OnApplicationPaused(bool audio) {
            // A second pause before a resume would store 0 here, so that resume would leave time
            // stopped.
            previousTimeScale = Time.timeScale;
            Time.timeScale = 0;
        }

        static void OnApplicationResumed() {
            // Resuming gives back the scale from before the pause.
            Time.timeScale = previousTimeScale;
        }
    }
}
