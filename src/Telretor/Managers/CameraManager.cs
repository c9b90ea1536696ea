using Telretor.Entities;

namespace Telretor.Managers {
    public static class CameraManager {
        /// <summary>
        /// Camera comes from Telretor.Entities, since UnityEngine is not imported in this file.
        /// </summary>
        public static Camera camera;

        #region Initialize
        /// <summary>
        /// Kept so startup can call every manager the same way.
        /// </summary>
        public static void Initialize() {}
        #endregion
    }
}
