namespace LossScriptsTypes
{
    /// <summary>
    /// Base of every engine-side object handed to scripts; its state lives in the engine.
    /// </summary>
    public class Object
    {
    }

    /// <summary>
    /// Base of the components that the engine attaches to its game objects.
    /// </summary>
    public class Component : Object
    {
    }
}
