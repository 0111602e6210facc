namespace LossScriptsTypes
{
    /// <summary>
    /// Two floats, laid out as the engine reads and fills them through ref and out.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// Three floats, laid out as the engine fills them through out.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
    }
}
