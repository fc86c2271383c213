// Stand-in for EZ Camera Shake's CameraShaker, an outside Unity asset: moving the camera is the
// renderer's part, so it prints the shake it was asked for.
using UnityEngine;

namespace EZCameraShake {
    /// <summary>
    /// The camera's shaker.
    /// </summary>
    public class CameraShaker : MonoBehaviour {
        public static CameraShaker Instance { get; private set; }

        void Awake() {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime) {
            Debug.Log($"camera shakes: magnitude {magnitude}, roughness {roughness}, {fadeInTime}s in, {fadeOutTime}s out");
        }
    }
}
