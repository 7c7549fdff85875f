/*
 * Widens the camera's vertical field of view only while culling, so objects just above or below
 * the view are kept, then restores the normal projection before rendering.
 */
namespace ZenvoFen
{
    using UnityEngine;

    public class CameraControl : MonoBehaviour
    {
        [Range(0f, 0.5f)]
        public float cullH;
        private Camera cam;

        // Use this for initialization
        void Start()
        {
            cam = GetComponent<Camera>();
        }

        void OnPreCull()
        {
            float aspect = cam.aspect;
            float currentFov = cam.fieldOfView;
            float currentWidth = Mathf.Tan(Mathf.Deg2Rad * currentFov * 0.5f) * aspect;

            // Example: 60 degrees with cullH 0.5 gives 90 degrees.
            float extendedFOV = currentFov * (1f + cullH);
            float newWidth = Mathf.Tan(Mathf.Deg2Rad * extendedFOV * 0.5f);
            // Keeps the horizontal extent unchanged, so only the vertical extent grows.
            float newAspect = currentWidth / newWidth;

            cam.projectionMatrix = Matrix4x4.Perspective(extendedFOV, newAspect, cam.nearClipPlane, cam.farClipPlane);
        }

        void OnPreRender()
        {
            // Without this reset, the frame would render with the widened projection.
            cam.ResetProjectionMatrix();
        }

    }
}
