/*
 * Registers the scene's Camera component with CameraManager when it awakes.
 */
using Telretor.Managers;
using UnityEngine;

namespace Telretor.Entities {
    public class Camera : MonoBehaviour {
        void Awake() {
            CameraManager.camera = this;
        }
    }
}
