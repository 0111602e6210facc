/*
 * Wraps physics constraints that relate a rigid body to a point and an offset. A base type exposes
 * the constrained body, and two subclasses add a distance, a point and a body offset. Every
 * property forwards to its own internal call in the hosting runtime, so reads return current
 * runtime values and writes take effect there, not in fields of these objects. The fixed and
 * maximum variants have the same shape but separate internal calls, so each type's properties
 * reach only its own calls.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public class Constraint : Object
    {
        #region Get method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static RigidBody GetBody_Constraint(Constraint constraint);
        #endregion

        #region Properties
        /// <summary>
        /// Read-only: the body is fetched from the runtime on each read and cannot be reassigned
        /// through this property.
        /// </summary>
        public RigidBody rigidBody { get { return GetBody_Constraint(this); } }
        #endregion
    }


    public sealed class FixedDistanceConstraint : Constraint
    {
        #region Get method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetDistance_FixedDistanceConstraint(FixedDistanceConstraint constraint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void GetPoint_FixedDistanceConstraint(FixedDistanceConstraint constraint, out Vector2 point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void GetOffset_FixedDistanceConstraint(FixedDistanceConstraint constraint, out Vector2 offset);
        #endregion
        #region Set method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetDistance_FixedDistanceConstraint(FixedDistanceConstraint constraint, float distance);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetPoint_FixedDistanceConstraint(FixedDistanceConstraint constraint, ref Vector2 point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetOffset_FixedDistanceConstraint(FixedDistanceConstraint constraint, ref Vector2 offset);
        #endregion

        #region Properties
        public float distance { get { return GetDistance_FixedDistanceConstraint(this); } set { SetDistance_FixedDistanceConstraint(this, value); } }
        /// <summary>
        /// Getters pass an uninitialized local as an out argument and return it once filled.
        /// Setters pass value by ref, but because value is the setter's own parameter, any change
        /// made to it during the call would not reach the caller's variable.
        /// </summary>
        public Vector2 point { get { Vector2 temp; GetPoint_FixedDistanceConstraint(this, out temp); return temp; } set { SetPoint_FixedDistanceConstraint(this, ref value); } }
        /// <summary>
        /// Each read is a fresh runtime call, so code that uses the offset several times in one
        /// step can hold it in a local instead.
        /// </summary>
        public Vector2 bodyOffset { get { Vector2 temp; GetOffset_FixedDistanceConstraint(this, out temp); return temp; } set { SetOffset_FixedDistanceConstraint(this, ref value); } }
        
        #endregion
    }

    public sealed class MaxDistanceConstraint : Constraint
    {
        #region Get method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetDistance_MaxDistanceConstraint(MaxDistanceConstraint constraint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void GetPoint_MaxDistanceConstraint(MaxDistanceConstraint constraint, out Vector2 point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void GetOffset_MaxDistanceConstraint(MaxDistanceConstraint constraint, out Vector2 offset);
        #endregion
        #region Set method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetDistance_MaxDistanceConstraint(MaxDistanceConstraint constraint, float distance);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetPoint_MaxDistanceConstraint(MaxDistanceConstraint constraint, ref Vector2 point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetOffset_MaxDistanceConstraint(MaxDistanceConstraint constraint, ref Vector2 offset);
        #endregion
        #region Properties
        /// <summary>
        /// This property is named maxDistance where the fixed variant says distance, though both
        /// forward a single float the same way. Code that switches a constraint between the two
        /// types must change the property name as well.
        /// </summary>
        public float   maxDistance { get { return GetDistance_MaxDistanceConstraint(this); } set { SetDistance_MaxDistanceConstraint(this, value); } }
        public Vector2 point { get { Vector2 temp; GetPoint_MaxDistanceConstraint(this, out temp); return temp; } set { SetPoint_MaxDistanceConstraint(this, ref value); } }
        public Vector2 bodyOffset { get { Vector2 temp; GetOffset_MaxDistanceConstraint(this, out temp); return temp; } set { SetOffset_MaxDistanceConstraint(this, ref value); } }
        
        #endregion
    }
}
