/*
 * Exposes a box-shaped collider's position, width, height and orientation to scripts. Each
 * property get and set forwards to an internal call implemented by the hosting runtime, so no
 * value is stored in the C# object and every access reads or writes the runtime's current data.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    public sealed class BoxCollider : Collider
    {
        #region Get method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetWidth_BoxCollider(BoxCollider col);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetHeight_BoxCollider(BoxCollider col);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float GetOrientationDeg_BoxCollider(BoxCollider col);
        #endregion
        #region Set method extern calls
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetPosition_BoxCollider(BoxCollider col, ref Vector2 vec);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetWidth_BoxCollider(BoxCollider col, float width);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetHeight_BoxCollider(BoxCollider col, float height);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetOrientationDeg_BoxCollider(BoxCollider col, float deg);
        #endregion
        #region Properties
        /// <summary>
        /// The new modifier hides the base Collider position. Reads still use Collider's shared
        /// position getter, but writes use the box-specific setter, so an assignment through a
        /// variable typed as Collider resolves to the base member, not this setter.
        /// </summary>
        public new Vector2 position { get { Vector2 temp; Collider.GetPosition_Collider(this, out temp); return temp; } set { SetPosition_BoxCollider(this, ref value); } }
        public float width { get { return GetWidth_BoxCollider(this); } set { SetWidth_BoxCollider(this, value); } }
        public float height { get { return GetHeight_BoxCollider(this); } set { SetHeight_BoxCollider(this, value); } }
        /// <summary>
        /// The value passes straight through to the calls whose names carry the Deg suffix, with no
        /// conversion on this side.
        /// </summary>
        public float orientation { get { return GetOrientationDeg_BoxCollider(this); } set { SetOrientationDeg_BoxCollider(this, value); } }
        
        #endregion
    }
}
