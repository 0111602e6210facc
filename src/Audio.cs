/*
 * Gives scripts control of sound: the static Audio class reads and sets master volume, pause and
 * mute and acts on sources by name or numeric ID, while AudioSource exposes the settings of one
 * sound component. Neither type declares any fields; every public accessor and method forwards its
 * arguments to an InternalCall extern implemented by the runtime host and returns the host's
 * result unchanged. AudioSource passes itself as the first argument so the host can tell which
 * component is meant. Sources reach Audio through AddSource, and PlaySource returns a uint of the
 * same type as the sourceID parameters the ID overloads take.
 */
using System.Runtime.CompilerServices;

namespace LossScriptsTypes
{
    /// <summary>
    /// Static and stateless: nothing is cached here, so reading a property twice makes two host
    /// calls and reflects whatever the host holds at each moment.
    /// </summary>
    public static class Audio
    {
        /// <summary>
        /// These InternalCall externs have no C# body; the runtime host supplies each
        /// implementation and binds it by declared name and signature, so renaming one or changing
        /// its parameters breaks that binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static float GetMasterVol_SoundManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsMasterPause_SoundManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsMasterMute_SoundManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetMasterVol_SoundManager(float vol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetMasterPause_SoundManager(bool pause);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetMasterMute_SoundManager(bool mute);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void AddSource_SoundManager(AudioSource source);
        /// <summary>
        /// Looks a source up by its string name and returns a uint, the same type that the sourceID
        /// parameters of the ID overloads below accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static uint PlaySource_SoundManager(string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void PauseSourceByID_SoundManager(uint id, bool pause);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void PauseSourceBySource_SoundManager(AudioSource source, bool pause);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsSourcePlayingByID_SoundManager(uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsSourcePlayingByName_SoundManager(string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsSourcePausedByID_SoundManager(uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsSourcePausedByName_SoundManager(string name);
        /// <summary>
        /// Stopping a single source is offered only by ID; the class has no name or AudioSource
        /// overload for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void StopSource_SoundManager(uint id);
        /// <summary>
        /// StopAllSource, PauseAllSource and RemoveAllSource each make a single host call; no loop
        /// over sources happens in C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void StopAllSource_SoundManager();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void PauseAllSource_SoundManager(bool pause);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void RemoveAllSource_SoundManager();

        // master volume
        public static float masterVolume
        {
            // The getter calls the host on every read rather than returning the last value set
            // from C#.
            get { return GetMasterVol_SoundManager(); }
            // The float goes to the host as given; no clamping happens here, so values such as
            // 1.5f or -0.2f arrive unchanged.
            set { SetMasterVol_SoundManager(value); }
        }
        // master pause
        public static bool masterPause
        {
            // masterPause and PauseAllSource call different externs; setting this property does
            // not go through PauseAllSource on the C# side.
            get { return IsMasterPause_SoundManager(); }
            set { SetMasterPause_SoundManager(value); }
        }
        // master mute
        public static bool masterMute
        {
            // Mute and volume use separate externs, so setting masterMute makes no C# call to the
            // volume setter.
            get { return IsMasterMute_SoundManager(); }
            set { SetMasterMute_SoundManager(value); }
        }
        // add source
        public static void AddSource(AudioSource source)
        {
            Audio.AddSource_SoundManager(source);
        }

        // play source
        public static uint PlaySource(string sourceName) { return Audio.PlaySource_SoundManager(sourceName); }
        // pause source - ID
        public static void PauseSource(uint sourceID, bool pause) { Audio.PauseSourceByID_SoundManager(sourceID, pause); }
        // pause source - Source
        public static void PauseSource(AudioSource source, bool pause) { Audio.PauseSourceBySource_SoundManager(source, pause); }
        // is source playing - ID
        public static bool IsSourcePlaying(uint sourceID) { return Audio.IsSourcePlayingByID_SoundManager(sourceID); }
        // is source playing - Name
        public static bool IsSourcePlaying(string sourceName) { return Audio.IsSourcePlayingByName_SoundManager(sourceName); }
        // is source paused - ID
        public static bool IsSourcePaused(uint sourceID) { return Audio.IsSourcePausedByID_SoundManager(sourceID); }
        // is source paused - Name
        public static bool IsSourcePaused(string sourceName) { return Audio.IsSourcePausedByName_SoundManager(sourceName); }
        // stop source - ID
        public static void StopSource(uint sourceID) { Audio.StopSource_SoundManager(sourceID); }
        // stop all sources
        public static void StopAllSource() { Audio.StopAllSource_SoundManager(); }
        // pause all sources
        public static void PauseAllSource(bool pause) { Audio.PauseAllSource_SoundManager(pause); }
        // remove all sources
        public static void RemoveAllSource() { Audio.RemoveAllSource_SoundManager(); }
    }

    /// <summary>
    /// A sealed Component whose properties are each a pair of host calls keyed by this; the class
    /// declares no fields, so nothing is stored in it.
    /// </summary>
    public sealed class AudioSource : Component
    {
        /// <summary>
        /// Each extern takes the AudioSource as its first argument, which is how one static binding
        /// serves every instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsMute_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsLoop_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsPlayOnStart_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsUnique_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool IsFMOD3D_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool GetPlayedOnStart_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static float GetVolume_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static float GetPitch_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static int GetPriority_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static string GetSourceName_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static uint GetChannel_AudioSource(AudioSource source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetMute_AudioSource(AudioSource source, bool mute);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetLoop_AudioSource(AudioSource source, bool loop);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetPlayOnStart_AudioSource(AudioSource source, bool play);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetPlayed_AudioSource(AudioSource source, bool play);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetUnique_AudioSource(AudioSource source, bool unique);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetFMOD3D_AudioSource(AudioSource source, bool dim);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetVolume_AudioSource(AudioSource source, float vol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetPitch_AudioSource(AudioSource source, float pitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetPriority_AudioSource(AudioSource source, int priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetSource_AudioSource(AudioSource source, string sourceName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static void SetChannel_AudioSource(AudioSource source, uint id);

        // bool mute
        public bool mute
        {
            // Every accessor below calls the host on each access, so reading one inside a
            // per-frame loop costs one host call per read.
            get { return AudioSource.IsMute_AudioSource(this); }
            set { AudioSource.SetMute_AudioSource(this, value); }
        }
        // bool loop
        public bool loop
        {
            get { return AudioSource.IsLoop_AudioSource(this); }
            set { AudioSource.SetLoop_AudioSource(this, value); }
        }
        // bool play on start
        public bool playOnStart
        {
            get { return AudioSource.IsPlayOnStart_AudioSource(this); }
            set { AudioSource.SetPlayOnStart_AudioSource(this, value); }
        }
        // bool unique
        public bool unique
        {
            get { return AudioSource.IsUnique_AudioSource(this); }
            set { AudioSource.SetUnique_AudioSource(this, value); }
        }
        // bool fmod 3d
        public bool isFMOD3D
        {
            get { return AudioSource.IsFMOD3D_AudioSource(this); }
            set { AudioSource.SetFMOD3D_AudioSource(this, value); }
        }
        // bool is played
        public bool isPlayedOnStart
        {
            // isPlayedOnStart reads through GetPlayedOnStart_AudioSource but writes through
            // SetPlayed_AudioSource; these two differently named externs back the one property.
            get { return AudioSource.GetPlayedOnStart_AudioSource(this); }
            set { AudioSource.SetPlayed_AudioSource(this, value); }
        }
        // float volume
        public float volume
        {
            // volume, pitch and the int priority pass through unchecked; any range rule is left to
            // the host.
            get { return AudioSource.GetVolume_AudioSource(this); }
            set { AudioSource.SetVolume_AudioSource(this, value); }
        }
        // float pitch
        public float pitch
        {
            get { return AudioSource.GetPitch_AudioSource(this); }
            set { AudioSource.SetPitch_AudioSource(this, value); }
        }
        // int priority
        public int priority
        {
            get { return AudioSource.GetPriority_AudioSource(this); }
            set { AudioSource.SetPriority_AudioSource(this, value); }
        }
        // string source
        public string sourceName
        {
            // The getter and setter use GetSourceName_AudioSource and SetSource_AudioSource; the
            // string is passed as is, null included.
            get { return AudioSource.GetSourceName_AudioSource(this); }
            set { AudioSource.SetSource_AudioSource(this, value); }
        }
        // uint id
        public uint channel
        {
            // channel is a uint; a negative value needs a cast, and an unchecked cast of -1
            // becomes 4294967295.
            get { return AudioSource.GetChannel_AudioSource(this); }
            set { AudioSource.SetChannel_AudioSource(this, value); }
        }
    }
}
