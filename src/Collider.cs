/*
 * Base collider component for scripts: position, the RigidBody returned by the host and the
 * trigger flag are read and written through host calls that take this collider as their first
 * argument.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public class Collider : Component
    {
        private int m_type;

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static void GetPosition_Collider(Collider col, out Vector2 vec);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private RigidBody GetBody_Collider(Collider col);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private bool IsSensor_Collider(Collider col);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetPosition_Collider(Collider col, ref Vector2 vec);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetSensor_Collider(Collider col, bool trigger);

        // Vector2 position
        public Vector2 position
        {
            // Native code fills the out struct and reads the value passed by ref.
            get { Vector2 vec; GetPosition_Collider(this, out vec); return vec; }
            // Passing value by ref aliases only the setter's own parameter, so the caller's
            // variable is never modified.
            set { SetPosition_Collider(this, ref value); }
        }
        // RigidBody body
        public RigidBody body
        {
            // body has no setter, so scripts can only read it.
            get { return GetBody_Collider(this); }
        }
        // bool trigger
        public bool isTrigger
        {
            // isTrigger maps onto the host's sensor externs, IsSensor_Collider and
            // SetSensor_Collider.
            get { return IsSensor_Collider(this); }
            set { SetSensor_Collider(this, value); }
        }
    }
}
