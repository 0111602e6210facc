/*
 * Drives the script types once from a console program and prints what comes back: audio volume and
 * a named source played then paused, a body's velocity after an impulse, a sprite's frames as they
 * wrap, and a score saved and read back.
 */
using System;
using LossScriptsTypes;

namespace Example
{
    /// <summary>
    /// A game script's use of the types, run under the engine's stand-in: each line prints what the
    /// engine gives back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // audio
            Audio.masterVolume = 0.5f;
            Console.WriteLine("master volume: " + Audio.masterVolume);
            AudioSource music = new AudioSource();
            music.sourceName = "music";
            music.volume = 0.8f;
            Audio.AddSource(music);
            // The source is found by the name set above, and the channel it returns also names it;
            // the tests expect 0 for a name never added.
            uint channel = Audio.PlaySource("music");
            Console.WriteLine("playing 'music' on channel " + channel + ": " + Audio.IsSourcePlaying("music"));
            Audio.PauseSource(music, true);
            Console.WriteLine("paused: " + Audio.IsSourcePaused(channel));

            // physics
            RigidBody body = new RigidBody();
            body.mass = 2;
            // With mass 2 the inverse mass is 0.5, so the impulse (4, -2) gives velocity (2, -1);
            // in the tests the point argument leaves linear velocity unchanged.
            body.AddImpulse(new Vector2 { x = 4, y = -2 }, new Vector2());
            Vector2 velocity = body.velocity;
            Console.WriteLine("mass 2, inverse mass " + body.inverseMass + ", velocity after impulse (4, -2): (" + velocity.x + ", " + velocity.y + ")");

            // sprite sheet
            SpriteRenderer sprite = new SpriteRenderer();
            sprite.maxFrameX = 3;
            Console.Write("sprite frames:");
            // With maxFrameX 3 the frames run 0 to 2 and wrap, so four steps from frame 0 print 1
            // 2 0 1.
            for (int i = 0; i < 4; i++)
                Console.Write(" " + sprite.CycleToNextFrameX());
            Console.WriteLine();

            // save data
            File.WriteDataAsInt("score", 1200);
            File.WriteJsonFile("save.json");
            // Clearing the held data first makes the printed 1200 come from save.json, not from
            // memory.
            File.ClearJsonFile();
            bool read = File.ReadJsonFile("save.json");
            Console.WriteLine("score read back from save.json (" + read + "): " + File.RetrieveDataAsInt("score"));

            LossDebugger.ConsoleLog("example done");
        }
    }
}
