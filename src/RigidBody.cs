/*
 * Exposes a physics body to scripts as a component. Its properties read and write velocity, mass,
 * inertia, drag, gravity scale, time scale and restitution through internal calls implemented by
 * the hosting runtime, and its Add methods pass forces, torques and impulses on to the runtime.
 * Each public member forwards to an extern call, so property values come from the runtime at the
 * moment of access. The Vector2 overloads unpack x and y and call the same extern as the float
 * overloads, so both forms send the runtime identical arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public sealed class RigidBody : Component
    {
        #region Physics Variables (Not Exposed but CAN be manipulated from RigidBody functions)

        private IntPtr phyMgr;
        private Vector2 position;
        private float orientation;

        /* velocities */
        private float angularVelocity;

        /* for accumulation */

        /* forces to be applied during next update only */
        private Vector2 m_forceAccum;     /* accumulated linear forces to be applied */
        private float m_torqueAccum;    /* accumulated torques to be applied */

        /* impulses to be applied at start of next update and disregarded at end of it */
        private Vector2 m_impulseAccum;     /* accumulated linear impulses to be applied */
        private float m_angImpulseAccum;    /* accumulated angular impulses to be applied */

        /* linear acceleration (from forces) to be experienced during current frame, to determine friction during collision */
        private Vector2 m_frameAccel;     /* frame linear acceleration */
        #endregion

        #region Get method extern calls
        /// <summary>
        /// Declared with both a Vector2 return and an out Vector2; the velocity property ignores
        /// the return value and returns whatever the out argument was filled with.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static Vector2 GetVelocity_RigidBody(RigidBody rigid, out Vector2 vec);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetInverseMass_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetMass_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetInverseInertia_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetInertia_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetDrag_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetAngularDrag_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetGravityScale_RigidBody(RigidBody rigid);
        /// <summary>
        /// The count is a uint and is exposed read-only through contactCount, since no matching
        /// setter is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static uint GetContactCount_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetTimeScale_RigidBody(RigidBody rigid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetRestitution_RigidBody(RigidBody rigid);
        #endregion
        #region Set method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetVelocity_RigidBody(RigidBody rigid, ref Vector2 vec);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetInverseMass_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetMass_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetInverseInertia_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetInertia_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetDrag_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetAngularDrag_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetGravityScale_RigidBody(RigidBody rigid, float value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetTimeScale_RigidBody(RigidBody rigid, float timeScale);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetRestitution_RigidBody(RigidBody rigid, float value);
        #endregion
        #region Add method extern calls
        /// <summary>
        /// Takes the force as two floats rather than a Vector2, which is why each Vector2 overload
        /// unpacks x and y before making the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void AddForce_RigidBody(RigidBody rigid, float forceX, float forceY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void AddTorque_RigidBody(RigidBody rigid, float value);
        /// <summary>
        /// The force components come first and the point components second. Because all four are
        /// plain floats, swapping them passes the point as the force without any compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void AddForceGlobalPoint_RigidBody(RigidBody rigid, float forceX, float forceY, float pointX, float pointY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void AddForceLocalPoint_RigidBody(RigidBody rigid, float forceX, float forceY, float pointX, float pointY);
        /// <summary>
        /// The impulse components precede the contact components, the same order the force-at-point
        /// calls use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void AddImpulse_RigidBody(RigidBody rigid, float impulseX, float impulseY, float contactX, float contactY);
        #endregion
        #region Properties

        /* RETURNS A COPY! */
        public Vector2 velocity { get { Vector2 temp; RigidBody.GetVelocity_RigidBody(this, out temp); return temp; } set { RigidBody.SetVelocity_RigidBody(this, ref value); } }
        /// <summary>
        /// inverseMass and mass use separate extern calls, and nothing here computes one from the
        /// other. Any link between them, such as a mass of 2 giving an inverse of 0.5, is kept on
        /// the runtime side, if at all.
        /// </summary>
        public float inverseMass { get { return RigidBody.GetInverseMass_RigidBody(this); } set { RigidBody.SetInverseMass_RigidBody(this, value); } }
        public float mass { get { return RigidBody.GetMass_RigidBody(this); } set { RigidBody.SetMass_RigidBody(this, value); } }
        /// <summary>
        /// Same pairing as mass: inertia and its inverse are read and written through independent
        /// calls, with no conversion done in C#.
        /// </summary>
        public float inverseInertia { get { return RigidBody.GetInverseInertia_RigidBody(this); } set { RigidBody.SetInverseInertia_RigidBody(this, value); } }
        public float inertia { get { return RigidBody.GetInertia_RigidBody(this); } set { RigidBody.SetInertia_RigidBody(this, value); } }
        public float drag { get { return RigidBody.GetDrag_RigidBody(this); } set { RigidBody.SetDrag_RigidBody(this, value); } }
        public float angularDrag { get { return RigidBody.GetAngularDrag_RigidBody(this); } set { RigidBody.SetAngularDrag_RigidBody(this, value); } }
        public float gravityScale { get { return RigidBody.GetGravityScale_RigidBody(this); } set { RigidBody.SetGravityScale_RigidBody(this, value); } }
        public float timeScale { get { return RigidBody.GetTimeScale_RigidBody(this); } set { RigidBody.SetTimeScale_RigidBody(this, value); } }
        public float restitution { get { return RigidBody.GetRestitution_RigidBody(this); } set { RigidBody.SetRestitution_RigidBody(this, value); } }

        /// <summary>
        /// Read-only: the count is fetched from the runtime on each read.
        /// </summary>
        public uint contactCount { get { return RigidBody.GetContactCount_RigidBody(this); } }
        #endregion

        #region Add force/torque methods

        /* apply force at center of mass of body */
        public void AddForce(float x, float y)
        {
            // Both components reach the runtime unchanged; this class does no scaling, clamping or
            // accumulation itself.
            RigidBody.AddForce_RigidBody(this, x, y);
        }
        public void AddForce(Vector2 vec)
        {
            // Same call as the float overload: a Vector2 with x 3 and y 4 sends exactly what
            // AddForce(3, 4) sends.
            RigidBody.AddForce_RigidBody(this, vec.x, vec.y);
        }
        public void AddTorque(float torque)
        {
            // Torque is a single float, matching the float orientation and angularVelocity fields
            // above.
            RigidBody.AddTorque_RigidBody(this, torque);
        }
        /* apply a force at a point in WORLD coordinates */
        public void AddForceGlobalPoint(Vector2 force, Vector2 point)
        {
            // The point is a world position. For a body centred at the origin, point (5, 0) lies 5
            // units along x from the centre, whatever the body's rotation.
            RigidBody.AddForceGlobalPoint_RigidBody(this, force.x, force.y, point.x, point.y);
        }
        public void AddForceGlobalPoint(float forceX, float forceY, float pointX, float pointY)
        {
            RigidBody.AddForceGlobalPoint_RigidBody(this, forceX, forceY, pointX, pointY);
        }
        /* apply a force at a point in LOCAL coordinates */
        public void AddForceLocalPoint(Vector2 force, Vector2 point)
        {
            // The point is measured in the body's own frame, so local (1, 0) on a moved or rotated
            // body lands at a different world position than (1, 0). The two force-at-point methods
            // treat the same numbers alike only for a body at the origin with no rotation.
            RigidBody.AddForceLocalPoint_RigidBody(this, force.x, force.y, point.x, point.y);
        }
        public void AddForceLocalPoint(float forceX, float forceY, float pointX, float pointY)
        {
            RigidBody.AddForceLocalPoint_RigidBody(this, forceX, forceY, pointX, pointY);
        }

        /* used to apply collision responses at a particular point in WORLD coordinates */
        public void AddImpulse(Vector2 impulse, Vector2 contact)
        {
            // The Vector2 and float overloads reach the same call, with the impulse first and the
            // contact second.
            RigidBody.AddImpulse_RigidBody(this, impulse.x, impulse.y, contact.x, contact.y);
        }
        public void AddImpulse(float impulseX, float impulseY, float contactX, float contactY)
        {
            RigidBody.AddImpulse_RigidBody(this, impulseX, impulseY, contactX, contactY);
        }
        #endregion
    }
}
