/*
 * Exposes a camera component's flag as mainCamera and a static call that returns a Vector3 filled
 * by the host, both through InternalCall externs.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public sealed class Camera : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private bool GetCameraActive_Camera(Camera cam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetCameraActive_Camera(Camera cam, bool main);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void MouseToWorldActiveCamera_Camera(out Vector3 vec);
        public bool mainCamera
        {
            get { return GetCameraActive_Camera(this); }
            set { SetCameraActive_Camera(this, value); }
        }

        public static Vector3 MouseToWorldPoint()
        {
            // The host writes the Vector3 through the out parameter, which satisfies definite
            // assignment before the return.
            Vector3 vec; MouseToWorldActiveCamera_Camera(out vec);
            return vec;
        }
    }
}
