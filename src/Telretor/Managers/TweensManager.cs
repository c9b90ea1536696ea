/*
 * Sets DOTween defaults at startup and pauses all tweens during an application pause, resuming
 * them after.
 */
using DG.Tweening;

namespace Telretor.Managers {
    public static class TweensManager {
        #region Initialize
        public static void Initialize() {
            Subscribe();
            // Disables recycling and safe mode, logs errors only, and reserves capacity for 500
            // tweens and 100 sequences.
            DOTween.Init( false, false, LogBehaviour.ErrorsOnly ).SetCapacity( 500, 100 );
            DOTween.defaultEaseType = Ease.Linear;
            DOTween.defaultUpdateType = UpdateType.Normal;
        }

        static void Subscribe() {
            Events.ApplicationPaused += OnApplicationPaused;
            Events.ApplicationResumed += OnApplicationResumed;
        }
        #endregion

        static void OnApplicationPaused(bool audio) {
            DOTween.PauseAll();
        }

        static void OnApplicationResumed() {
            DOTween.PlayAll();
        }
    }
}
