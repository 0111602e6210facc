/*
 * Sends script messages to the runtime's console through two static methods, one for ordinary logs
 * and one for errors, each passing the string on unchanged.
 */
using System.Runtime.CompilerServices;


namespace LossScriptsTypes
{
    public sealed class LossDebugger
    {
        #region C# raw mono methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void ConsoleLog_Debugger(string log);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void ConsoleLogError_Debugger(string log);
        #endregion
        public static void ConsoleLog(string log)
        {
            ConsoleLog_Debugger(log);
        }
        /// <summary>
        /// The public name ConsoleErrorLog maps to the internal call ConsoleLogError_Debugger,
        /// whose word order differs.
        /// </summary>
        public static void ConsoleErrorLog(string log)
        {
            ConsoleLogError_Debugger(log);
        }
    }
}
