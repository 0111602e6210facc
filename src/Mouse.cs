/*
 * Lets scripts change the mouse cursor by forwarding a texture name and a lower-right flag to one
 * internal runtime call.
 */
using System.Runtime.CompilerServices;


namespace LossScriptsTypes
{
    public sealed class Mouse
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetMouseCursor(string textureName, bool mouseLowerRight);
        public static void SetCursor(string textureName, bool mouseLowerRight)
        {
            SetMouseCursor(textureName, mouseLowerRight);
        }
    }
}
