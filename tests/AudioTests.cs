/*
 * Checks the static Audio settings and the AudioSource objects registered with it. Sources are
 * added by object, played by name, and then paused, queried and stopped by channel, by object or
 * by name. A channel of 0 means that no source could be played. Audio is static, so its master
 * settings and sources carry over between tests.
 */
using LossScriptsTypes;
using Xunit;

namespace LossScriptsTypes.Tests
{
    public class AudioTests
    {
        [Fact]
        public void MasterVolumePauseAndMuteAreSeparate()
        {
            // The three master settings are set to different values and then flipped, so a setter
            // that also wrote to another setting would fail one of these checks.
            Audio.masterVolume = 0.25f;
            Audio.masterPause = true;
            Audio.masterMute = false;
            Assert.Equal(0.25f, Audio.masterVolume);
            Assert.True(Audio.masterPause);
            Assert.False(Audio.masterMute);
            Audio.masterPause = false;
            Audio.masterMute = true;
            Assert.False(Audio.masterPause);
            Assert.True(Audio.masterMute);
        }

        [Fact]
        public void SourcesPlayPauseAndStop()
        {
            AudioSource jump = new AudioSource { sourceName = "jump" };
            AudioSource step = new AudioSource { sourceName = "step" };
            Audio.AddSource(jump);
            Audio.AddSource(step);

            // PlaySource also writes the channel it returns into the source's channel field, which
            // is why jump.channel must equal id.
            uint id = Audio.PlaySource("jump");
            Assert.NotEqual(0u, id);
            Assert.Equal(id, jump.channel);
            Assert.True(Audio.IsSourcePlaying(id));
            Assert.True(Audio.IsSourcePlaying("jump"));

            // Paused and playing exclude each other: a paused source reports not playing, and
            // unpausing makes it play again.
            Audio.PauseSource(id, true);
            Assert.True(Audio.IsSourcePaused(id));
            Assert.False(Audio.IsSourcePlaying("jump"));
            Audio.PauseSource(jump, false);
            Assert.True(Audio.IsSourcePlaying(id));
            Assert.False(Audio.IsSourcePaused("jump"));
            Audio.PauseSource(jump, true);
            Assert.True(Audio.IsSourcePaused("jump"));

            // Each played source gets its own channel, and PauseAllSource(true) and
            // PauseAllSource(false) reach both of them.
            uint stepID = Audio.PlaySource("step");
            Assert.NotEqual(id, stepID);
            Audio.PauseAllSource(true);
            Assert.True(Audio.IsSourcePaused(stepID));
            Audio.PauseAllSource(false);
            Assert.True(Audio.IsSourcePlaying(id));
            Assert.True(Audio.IsSourcePlaying(stepID));

            // Stopping clears both the playing and the paused state of one channel and leaves the
            // other source playing.
            Audio.StopSource(id);
            Assert.False(Audio.IsSourcePlaying(id));
            Assert.False(Audio.IsSourcePaused(id));
            Assert.True(Audio.IsSourcePlaying("step"));
            Audio.StopAllSource();
            Assert.False(Audio.IsSourcePlaying(stepID));

            // After RemoveAllSource even a name that was added and played returns channel 0, just
            // like a name that was never added.
            Assert.Equal(0u, Audio.PlaySource("never added"));
            Audio.RemoveAllSource();
            Assert.Equal(0u, Audio.PlaySource("jump"));
        }

        [Fact]
        public void SourceSettingsAreKeptPerSource()
        {
            // A second, untouched source shows that the settings belong to each instance: other
            // keeps false and an empty name.
            AudioSource source = new AudioSource();
            AudioSource other = new AudioSource();
            source.mute = true;
            source.loop = true;
            source.playOnStart = true;
            source.unique = true;
            source.isFMOD3D = true;
            source.volume = 0.7f;
            source.pitch = 1.5f;
            source.priority = -3;
            source.sourceName = "wind";
            source.channel = 9;
            Assert.True(source.mute && source.loop && source.playOnStart && source.unique && source.isFMOD3D);
            Assert.Equal(0.7f, source.volume);
            Assert.Equal(1.5f, source.pitch);
            Assert.Equal(-3, source.priority);
            Assert.Equal("wind", source.sourceName);
            Assert.Equal(9u, source.channel);
            Assert.False(other.mute);
            Assert.Equal("", other.sourceName);

            // isPlayedOnStart starts false even though playOnStart was set to true, so the two are
            // separate flags.
            Assert.False(source.isPlayedOnStart);
            source.isPlayedOnStart = true;
            Assert.True(source.isPlayedOnStart);
        }
    }
}
