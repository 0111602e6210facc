/*
 * Gives a circle collider a radius property whose getter and setter each call the host with this
 * collider.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public sealed class CircleCollider : Collider
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private float GetRadius_CircleCollider(CircleCollider col);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetRadius_CircleCollider(CircleCollider col, float radius);

        // float radius;
        public float radius
        {
            // The float passes through with no sign or range check.
            get { return GetRadius_CircleCollider(this); }
            set { SetRadius_CircleCollider(this, value); }
        }
    }
}
