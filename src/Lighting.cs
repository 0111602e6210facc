/*
 * Exposes one global lighting switch as a static bool property. Its get and set forward directly
 * to internal runtime calls, so nothing is cached here and each read asks the runtime afresh.
 */
using System.Runtime.CompilerServices;


namespace LossScriptsTypes
{
    public static class Lighting
    {
        #region C# raw mono methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static bool GetMultiplicativeLighting_LightManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void SetMultiplicativeLighting_LightManager(bool mul);
        #endregion
        #region Properties
        public static bool multiplicative
        {
            get { return GetMultiplicativeLighting_LightManager(); }
            set { SetMultiplicativeLighting_LightManager(value); }
        }
        #endregion
    }
}
