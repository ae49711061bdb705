/*
 * Runs the real console entry point on a fresh temp folder with scripted stdin commands and
 * captures stdout. It then checks the printed lobby, one of its texts, the start-up log lines and
 * the popup that the scripted menu click opens.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class HostTests
    {
        [Fact]
        public void StartPrintsTheLobbyWithItsTextsAndTheLogOfItsStart()
        {
            string folder = Path.Combine(Path.GetTempPath(), "host-test-" + Guid.NewGuid().ToString("N"));
            var output = new StringWriter();
            // Console.In and Console.Out are saved so the finally block can restore them;
            // otherwise later tests in the same process would keep reading and writing through the
            // replaced streams.
            TextReader input = Console.In;
            TextWriter console = Console.Out;
            Console.SetIn(new StringReader("wait 1\nclick ScreenHolder/StartScreen/MenuButton\nquit\n"));
            Console.SetOut(output);
            try
            {
                Program.Main(new[] { folder });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(console);
                Directory.Delete(folder, true);
            }

            string printed = output.ToString();
            // Carriage returns are stripped so the newline-anchored match holds whatever line
            // ending WriteLine uses on the platform.
            Assert.Contains("screens: StartScreen\n", printed.Replace("\r", ""));
            Assert.Contains("StartScreen/LuckyWheelButton/TimerText: \"SPIN\"", printed);
            Assert.Contains("log: SoundManager: music Soundtrack1", printed);
            Assert.Contains("log: SoundManager: music volume 1", printed);
            Assert.Contains("log: Ads: interstitial POSITION_INTERESTIAL_BACKBUTTON", printed);
            Assert.Contains("screens: StartScreen > OptionsPopup", printed);
        }
    }
}
