namespace LossScriptsTypes
{
    /// <summary>
    /// A texture known to the engine by its id.
    /// </summary>
    public sealed class Texture
    {
        public uint textureID;
    }
}
