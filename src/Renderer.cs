/*
 * Defines the renderer components scripts can drive. The Renderer base class exposes color as four
 * separate float channels r, g, b and a, each read and written through its own protected host
 * call, and BoxRenderer, CircleRenderer, ParticleEmitter, SpriteRenderer and TextRenderer inherit
 * those channels. ParticleEmitter adds playback control and emission settings, SpriteRenderer adds
 * frame-grid and texture settings, and TextRenderer adds text and font strings. Animator derives
 * from Component rather than Renderer, so it has no color channels. No type stores anything in C#;
 * members pass this to InternalCall externs and return the host's values.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    /// <summary>
    /// Declares no members of its own; a BoxRenderer offers only the inherited color channels, and
    /// its distinct type is all that sets it apart in C#.
    /// </summary>
    public sealed class BoxRenderer : Renderer
    {
    }
    /// <summary>
    /// Like BoxRenderer, adds nothing beyond the inherited r, g, b and a channels.
    /// </summary>
    public sealed class CircleRenderer : Renderer
    {
    }
    /// <summary>
    /// Particle emitter renderer: playback is driven by four methods, while emission rate, texture
    /// name and starting speed range are settings passed to the host.
    /// </summary>
    public sealed class ParticleEmitter : Renderer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void Play_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void Pause_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void Stop_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void Restart_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern float GetParticlePerSecond_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern string GetTexture_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void SetParticlePerSecond_ParticleEmitter(ParticleEmitter emitter, float amount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void SetTexture_ParticleEmitter(ParticleEmitter emitter, string textureName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void SetStartingVelocityMin_ParticleEmitter(ParticleEmitter emitter, float minVel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern void SetStartingVelocityMax_ParticleEmitter(ParticleEmitter emitter, float maxVel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern float GetStartingVelocityMin_ParticleEmitter(ParticleEmitter emitter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        private static extern float GetStartingVelocityMax_ParticleEmitter(ParticleEmitter emitter);

        /// <summary>
        /// Play, Pause, Stop and Restart each make one host call with this emitter and return
        /// nothing, so a script gets no result telling it whether the call took effect.
        /// </summary>
        public void Play()
        {
            Play_ParticleEmitter(this);
        }
        public void Pause()
        {
            Pause_ParticleEmitter(this);
        }
        public void Stop()
        {
            Stop_ParticleEmitter(this);
        }
        public void Restart()
        {
            Restart_ParticleEmitter(this);
        }
        /// <summary>
        /// The starting speed range is set through methods rather than a property; minimum and
        /// maximum are separate calls and nothing here checks that min stays at or below max, so
        /// min 5 and max 2 are both sent as given.
        /// </summary>
        public void SetStartingVelMin(float minVel)
        {
            SetStartingVelocityMin_ParticleEmitter(this, minVel);
        }
        public void SetStartingVelMax(float maxVel)
        {
            SetStartingVelocityMax_ParticleEmitter(this, maxVel);
        }
        /// <summary>
        /// These reads return the host's current minimum and maximum, not values cached from the
        /// setters.
        /// </summary>
        public float GetStartingVelMin()
        {
            return GetStartingVelocityMin_ParticleEmitter(this);
        }
        public float GetStartingVelMax()
        {
            return GetStartingVelocityMax_ParticleEmitter(this);
        }
        /// <summary>
        /// Particles per second is a float, so fractional rates such as 0.5f are representable and
        /// reach the host unchanged.
        /// </summary>
        public float particlePerSecond
        {
            get { return ParticleEmitter.GetParticlePerSecond_ParticleEmitter(this); }
            set { ParticleEmitter.SetParticlePerSecond_ParticleEmitter(this, value); }
        }
        /// <summary>
        /// The texture is addressed by its string name here, unlike SpriteRenderer, which also
        /// accepts an ID or a Texture.
        /// </summary>
        public string particleTexture
        {
            get { return ParticleEmitter.GetTexture_ParticleEmitter(this); }
            set { ParticleEmitter.SetTexture_ParticleEmitter(this, value); }
        }
    }
    /// <summary>
    /// Base renderer component; it is declared after its subclasses in the file, which C# allows
    /// because declaration order does not matter.
    /// </summary>
    public class Renderer : Component
    {
        /// <summary>
        /// Not used by any member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private Renderer GetRenderer_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private Renderer GetRendererForBox_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private Renderer GetRendererForSprite_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private Renderer GetRendererForText_RendererComponent(Renderer render);

        /// <summary>
        /// The color externs are protected rather than private so derived renderers can call them
        /// directly; each takes the renderer as the first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static float GetRed_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static float GetGreen_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static float GetBlue_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static float GetAlpha_RendererComponent(Renderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static void SetRed_RendererComponent(Renderer render, float color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static void SetGreen_RendererComponent(Renderer render, float color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static void SetBlue_RendererComponent(Renderer render, float color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern protected static void SetAlpha_RendererComponent(Renderer render, float color);

        /// <summary>
        /// Each channel is its own host call, so setting a full color from a script takes four
        /// assignments, and a read between those assignments sees the channels set so far next to
        /// the old ones.
        /// </summary>
        public float r
        {
            get { return Renderer.GetRed_RendererComponent(this); }
            set { Renderer.SetRed_RendererComponent(this, value); }
        }
        public float g
        {
            get { return Renderer.GetGreen_RendererComponent(this); }
            set { Renderer.SetGreen_RendererComponent(this, value); }
        }
        public float b
        {
            get { return Renderer.GetBlue_RendererComponent(this); }
            set { Renderer.SetBlue_RendererComponent(this, value); }
        }
        public float a
        {
            get { return Renderer.GetAlpha_RendererComponent(this); }
            set { Renderer.SetAlpha_RendererComponent(this, value); }
        }
    }
    /// <summary>
    /// Sprite renderer laid out on a grid of frames: current and maximum frame indices on X and Y,
    /// a texture by ID or name, and host-side stepping between frames.
    /// </summary>
    public sealed class SpriteRenderer : Renderer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint GetCurrentFrameX_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint GetCurrentFrameY_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint GetMaxFrameX_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint GetMaxFrameY_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint GetTextureID_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private string GetTextureName_SpriteRendererComponent(SpriteRenderer render, out string str);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetCurrentFrameX_SpriteRendererComponent(SpriteRenderer render, uint frame);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetCurrentFrameY_SpriteRendererComponent(SpriteRenderer render, uint frame);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetMaxFrameX_SpriteRendererComponent(SpriteRenderer render, uint frame);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetMaxFrameY_SpriteRendererComponent(SpriteRenderer render, uint frame);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetTextureID_SpriteRendererComponent(SpriteRenderer render, uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetTextureName_SpriteRendererComponent(SpriteRenderer render, string name);
        /// <summary>
        /// The four cycle externs return a uint from the host; the C# wrappers below return it
        /// unchanged and do no wraparound or bounds check themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint CycleToNextFrameX_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint CycleToNextFrameY_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint CycleToPreviousFrameX_SpriteRendererComponent(SpriteRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private uint CycleToPreviousFrameY_SpriteRendererComponent(SpriteRenderer render);

        // properties
        public uint currentFrameX
        {
            // Frame indices are uint, so a script computing currentFrameX - 1 at frame 0 gets
            // 4294967295 in an unchecked context before the value reaches the host.
            get { return SpriteRenderer.GetCurrentFrameX_SpriteRendererComponent(this); }
            set { SpriteRenderer.SetCurrentFrameX_SpriteRendererComponent(this, value); }
        }
        public uint currentFrameY
        {
            get { return SpriteRenderer.GetCurrentFrameY_SpriteRendererComponent(this); }
            set { SpriteRenderer.SetCurrentFrameY_SpriteRendererComponent(this, value); }
        }
        /// <summary>
        /// maxFrameX and maxFrameY are set independently of the current frames; nothing in C#
        /// compares the two.
        /// </summary>
        public uint maxFrameX
        {
            get { return SpriteRenderer.GetMaxFrameX_SpriteRendererComponent(this); }
            set { SpriteRenderer.SetMaxFrameX_SpriteRendererComponent(this, value); }
        }
        public uint maxFrameY
        {
            get { return SpriteRenderer.GetMaxFrameY_SpriteRendererComponent(this); }
            set { SpriteRenderer.SetMaxFrameY_SpriteRendererComponent(this, value); }
        }
        public Texture texture
        {
            // texture is write-only: assigning a Texture copies its textureID into the textureID
            // property, so only the ID reaches the host.
            set { textureID = value.textureID; }
        }
        public uint textureID
        {
            get { return SpriteRenderer.GetTextureID_SpriteRendererComponent(this); }
            // The setter is internal, so scripts outside this assembly change the texture through
            // the texture or textureName properties instead.
            internal set { SpriteRenderer.SetTextureID_SpriteRendererComponent(this, value); }
        }
        public string textureName
        {
            // The getter returns the string the host writes to the out parameter and does not use
            // the extern's return value.
            get { string name; SpriteRenderer.GetTextureName_SpriteRendererComponent(this, out name); return name; }
            set { SpriteRenderer.SetTextureName_SpriteRendererComponent(this, value); }
        }
        public uint CycleToNextFrameX()
        {
            return SpriteRenderer.CycleToNextFrameX_SpriteRendererComponent(this);
        }
        public uint CycleToNextFrameY()
        {
            return SpriteRenderer.CycleToNextFrameY_SpriteRendererComponent(this);
        }
        public uint CycleToPreviousFrameX()
        {
            return SpriteRenderer.CycleToPreviousFrameX_SpriteRendererComponent(this);
        }
        public uint CycleToPreviousFrameY()
        {
            return SpriteRenderer.CycleToPreviousFrameY_SpriteRendererComponent(this);
        }
    }
    /// <summary>
    /// Text renderer whose text and font are both strings passed to and read from the host
    /// unchanged; the font is named by string, not by an object.
    /// </summary>
    public sealed class TextRenderer : Renderer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private string GetText_TextRendererComponent(TextRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private string GetFont_TextRendererComponent(TextRenderer render);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetText_TextRendererComponent(TextRenderer render, string text);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetFont_TextRendererComponent(TextRenderer render, string font);

        // string text
        public string text
        {
            get { return TextRenderer.GetText_TextRendererComponent(this); }
            set { TextRenderer.SetText_TextRendererComponent(this, value); }
        }
        // string font
        public string font
        {
            get { return TextRenderer.GetFont_TextRendererComponent(this); }
            set { TextRenderer.SetFont_TextRendererComponent(this, value); }
        }
    }
    /// <summary>
    /// Animator is a Component, not a Renderer, so it has no color channels; its three settings
    /// each pass through a host call.
    /// </summary>
    public sealed class Animator : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private string GetFileName_Animator(Animator animator);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private int GetAnimateCount_Animator(Animator animator);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private bool AffectsTransform_Animator(Animator animator);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetFileName_Animator(Animator animator, string fileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetAnimateCount_Animator(Animator animator, int count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static private void SetAffectTransform_Animator(Animator animator, bool transform);

        // string fileName
        public string fileName
        {
            // fileName passes a string straight through; null is forwarded without a C# check.
            get { return Animator.GetFileName_Animator(this); }
            set { Animator.SetFileName_Animator(this, value); }
        }
        // int animateCount
        public int animateCount
        {
            // animateCount is a signed int, so negative counts can be assigned and are forwarded
            // to the host unchecked.
            get { return Animator.GetAnimateCount_Animator(this); }
            set { Animator.SetAnimateCount_Animator(this, value); }
        }
        // bool affectTransform
        public bool affectTransform
        {
            // The getter uses AffectsTransform_Animator and the setter
            // SetAffectTransform_Animator; both back the affectTransform property.
            get { return Animator.AffectsTransform_Animator(this); }
            set { Animator.SetAffectTransform_Animator(this, value); }
        }
    }
}
