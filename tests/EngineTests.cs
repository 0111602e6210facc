/*
 * Covers the engine-wide types outside audio and physics: main camera choice and the mouse point,
 * saving key/value data to a JSON file and loading it back, lighting mode, console logging, the
 * cursor, and state machine counts. Console output is checked through Redirected, which swaps the
 * process's writers for the duration of one action and then puts them back.
 */
using System;
using System.IO;
using LossScriptsTypes;
using Xunit;

namespace LossScriptsTypes.Tests
{
    public class EngineTests
    {
        [Fact]
        public void OneCameraIsMain()
        {
            Camera first = new Camera();
            Camera second = new Camera();
            first.mainCamera = true;
            Assert.True(first.mainCamera);
            // Making a second camera main clears the first camera's flag, so only one camera is
            // main at a time.
            second.mainCamera = true;
            Assert.False(first.mainCamera);
            Assert.True(second.mainCamera);
            // Clearing the flag on a camera that is no longer main does not touch the camera that
            // is.
            first.mainCamera = false;
            Assert.True(second.mainCamera);
            second.mainCamera = false;
            Assert.False(second.mainCamera);

            // The mouse position is supplied as "x,y" in LOSS_MOUSE, and the world point takes x
            // and y from it with z set to 0.
            Environment.SetEnvironmentVariable("LOSS_MOUSE", "3.5,-2");
            Vector3 point = Camera.MouseToWorldPoint();
            Assert.Equal(3.5f, point.x);
            Assert.Equal(-2, point.y);
            Assert.Equal(0, point.z);
        }

        [Fact]
        public void SaveDataIsWrittenAndReadBack()
        {
            string path = Path.GetTempFileName();
            // Clearing the data first means keys left by earlier code in the same process cannot
            // affect the checks.
            File.ClearJsonFile();
            File.WriteDataAsBool("alive", true);
            File.WriteDataAsInt("lives", -3);
            File.WriteDataAsInt64("ticks", 1L << 40);
            File.WriteDataAsUInt("level", 7);
            File.WriteDataAsUInt64("seed", ulong.MaxValue);
            File.WriteDataAsFloat("speed", 2.5f);
            File.WriteDataAsDouble("time", 12.125);
            File.WriteDataAsString("name", "Ada");
            File.WriteJsonFile(path);
            // Once the data is cleared, CheckDataExists reports false, which proves that the
            // values found later came from the file.
            File.ClearJsonFile();
            Assert.False(File.CheckDataExists("lives"));

            Assert.True(File.ReadJsonFile(path));
            Assert.True(File.CheckDataExists("lives"));
            Assert.True(File.RetrieveDataAsBool("alive"));
            Assert.Equal(-3, File.RetrieveDataAsInt("lives"));
            Assert.Equal(1L << 40, File.RetrieveDataAsInt64("ticks"));
            Assert.Equal(7u, File.RetrieveDataAsUInt("level"));
            Assert.Equal(ulong.MaxValue, File.RetrieveDataAsUInt64("seed"));
            Assert.Equal(2.5f, File.RetrieveDataAsFloat("speed"));
            Assert.Equal(12.125, File.RetrieveDataAsDouble("time"));
            Assert.Equal("Ada", File.RetrieveDataAsString("name"));
            // Unknown keys give default values, 0 for numbers and "" for strings, rather than
            // failing.
            Assert.Equal(0, File.RetrieveDataAsInt("missing"));
            Assert.Equal("", File.RetrieveDataAsString("missing"));

            // A read from a path that does not exist returns false and leaves the data loaded
            // earlier in place.
            Assert.False(File.ReadJsonFile(path + ".missing"));
            Assert.Equal("Ada", File.RetrieveDataAsString("name"));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void LightingSwitch()
        {
            Lighting.multiplicative = true;
            Assert.True(Lighting.multiplicative);
            Lighting.multiplicative = false;
            Assert.False(Lighting.multiplicative);
        }

        /// <summary>
        /// Runs a script action with the program's console redirected, and returns what reached
        /// standard output and standard error.
        /// </summary>
        private static string[] Redirected(Action action)
        {
            // The original writers are kept so that the finally block can restore them even if the
            // action throws.
            TextWriter stdout = Console.Out, stderr = Console.Error;
            StringWriter output = new StringWriter(), errors = new StringWriter();
            Console.SetOut(output);
            Console.SetError(errors);
            try { action(); }
            finally
            {
                Console.SetOut(stdout);
                Console.SetError(stderr);
            }
            return new[] { output.ToString(), errors.ToString() };
        }

        [Fact]
        public void ConsoleLogsReachTheProgramsConsole()
        {
            string[] written = Redirected(() =>
            {
                LossDebugger.ConsoleLog("level loaded");
                LossDebugger.ConsoleErrorLog("texture missing");
            });
            // ConsoleLog goes to standard output and ConsoleErrorLog goes to standard error, each
            // followed by a newline.
            Assert.Equal("level loaded" + Environment.NewLine, written[0]);
            Assert.Equal("texture missing" + Environment.NewLine, written[1]);
        }

        [Fact]
        public void MouseCursorIsAnnounced()
        {
            // Passing true selects the "(lower right)" wording in the announced line.
            string[] written = Redirected(() => Mouse.SetCursor("hand.png", true));
            Assert.Equal("cursor: hand.png (lower right)" + Environment.NewLine, written[0]);
        }

        [Fact]
        public void StateMachineCountsItsVariables()
        {
            StateMachine machine = new StateMachine();
            machine.SetVariable("grounded", true);
            machine.SetVariable("running", false);
            // Setting "grounded" again replaces it instead of adding a new variable, so the count
            // is 2 and not 3.
            machine.SetVariable("grounded", false);
            Assert.Equal(2ul, machine.variableCount);
            Assert.Equal(0ul, machine.stateCount);
            Assert.Null(machine.currentState);
        }
    }
}
