/*
 * Gives scripts a static, name-keyed interface for loading, reading, writing, checking and
 * clearing JSON data, with every public method passing its arguments unchanged to a matching
 * internal call in the hosting runtime. The retrieve, write, check and clear calls take no file
 * argument, so the data they act on is state kept outside these methods and shared across calls.
 * Nothing here ties a retrieved or written name to a particular file name; that pairing depends on
 * the order in which scripts call ReadJsonFile, WriteJsonFile and the per-name methods.
 */
using System.Runtime.CompilerServices;


namespace LossScriptsTypes
{
    /// <summary>
    /// No C# field holds a file name or data, so scripts calling these methods in turn all act on
    /// the same runtime-side state.
    /// </summary>
    public static class File
    {
        #region C# raw mono methods
        /// <summary>
        /// The bool result comes back from the runtime as is, and nothing here throws or logs when
        /// it is false, so callers that need to know whether loading worked must test it
        /// themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static bool ReadJsonFile_FileIO(string fileName);

        /// <summary>
        /// Each retrieve variant returns a plain value or string with no separate success flag, so
        /// a missing name cannot be told apart from a stored value through these calls;
        /// CheckDataExists answers that question.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static bool   RetrieveDataAsBool_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static int    RetrieveDataAsInt_FileIO(string dataName);
        /// <summary>
        /// The 64-bit variants sit beside the 32-bit ones so that values past int.MaxValue
        /// (2147483647) or uint.MaxValue (4294967295) have a call typed to carry them. Retrieving a
        /// name with a different type from the one used to write it is left to the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static long   RetrieveDataAsInt64_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static uint   RetrieveDataAsUInt_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static ulong  RetrieveDataAsUInt64_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static float  RetrieveDataAsFloat_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static double RetrieveDataAsDouble_FileIO(string dataName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static string RetrieveDataAsString_FileIO(string dataName);

        /// <summary>
        /// Returns nothing, so a failed save is not reported through this API.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteJsonFile_FileIO(string fileName);

        /// <summary>
        /// Each write call carries the value's C# type in its name. For example,
        /// WriteDataAsFloat("speed", 2.5f) pairs with RetrieveDataAsFloat("speed") as the matching
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsBool_FileIO(string dataName, bool data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsInt_FileIO(string dataName, int data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsInt64_FileIO(string dataName, long data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsUInt_FileIO(string dataName, uint data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsUInt64_FileIO(string dataName, ulong data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsFloat_FileIO(string dataName, float data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsDouble_FileIO(string dataName, double data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void WriteDataAsString_FileIO(string dataName, string data);

        /// <summary>
        /// Reports only whether the name is present, not which type it was written with.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static bool CheckDataExists_FileIO(string dataName);
        /// <summary>
        /// Takes no arguments, so it acts on the runtime-side data as a whole rather than on one
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        private extern static void ClearJsonFile_FileIO();
        #endregion

        public static bool ReadJsonFile(string fileName)
        {
            return ReadJsonFile_FileIO(fileName);
        }
        

        public static bool RetrieveDataAsBool(string dataName)
        {
            return RetrieveDataAsBool_FileIO(dataName);
        }
        public static int RetrieveDataAsInt(string dataName)
        {
            return RetrieveDataAsInt_FileIO(dataName);
        }
        public static long RetrieveDataAsInt64(string dataName)
        {
            return RetrieveDataAsInt64_FileIO(dataName);
        }
        public static uint RetrieveDataAsUInt(string dataName)
        {
            return RetrieveDataAsUInt_FileIO(dataName);
        }
        public static ulong RetrieveDataAsUInt64(string dataName)
        {
            return RetrieveDataAsUInt64_FileIO(dataName);
        }
        public static float RetrieveDataAsFloat(string dataName)
        {
            return RetrieveDataAsFloat_FileIO(dataName);
        }
        public static double RetrieveDataAsDouble(string dataName)
        {
            return RetrieveDataAsDouble_FileIO(dataName);
        }
        public static string RetrieveDataAsString(string dataName)
        {
            return RetrieveDataAsString_FileIO(dataName);
        }

        public static void WriteJsonFile(string fileName)
        {
            WriteJsonFile_FileIO(fileName);
        }

        public static void WriteDataAsBool(string dataName, bool data)
        {
            WriteDataAsBool_FileIO(dataName, data);
        }
        public static void WriteDataAsInt(string dataName, int data)
        {
            WriteDataAsInt_FileIO(dataName, data);
        }
        public static void WriteDataAsInt64(string dataName, long data)
        {
            WriteDataAsInt64_FileIO(dataName, data);
        }
        public static void WriteDataAsUInt(string dataName, uint data)
        {
            WriteDataAsUInt_FileIO(dataName, data);
        }
        public static void WriteDataAsUInt64(string dataName, ulong data)
        {
            WriteDataAsUInt64_FileIO(dataName, data);
        }
        public static void WriteDataAsFloat(string dataName, float data)
        {
            WriteDataAsFloat_FileIO(dataName, data);
        }
        public static void WriteDataAsDouble(string dataName, double data)
        {
            WriteDataAsDouble_FileIO(dataName, data);
        }
        public static void WriteDataAsString(string dataName, string data)
        {
            WriteDataAsString_FileIO(dataName, data);
        }

        public static bool CheckDataExists(string dataName)
        {
            return CheckDataExists_FileIO(dataName);
        }
        public static void ClearJsonFile()
        {
            ClearJsonFile_FileIO();
        }
    }
}
