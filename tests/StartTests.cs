using System.Diagnostics;
using System.IO;
using Monster_Run;
using Xunit;

namespace MonsterRun.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheMenuOpensAndHowToPlayShowsTheRules()
        {
            var phone = new Phone("Close\n");
            Assert.Equal(1, phone.Get<int>("openpg"));
            Assert.Contains("[ad] banner shown", phone.Console.ToString());

            phone.Tap(50, 88);

            Assert.Contains("[dialog] How to Play\nMake the monster run as long as possible.", phone.Console.ToString());
            Assert.Contains("[dialog] type a button: Close", phone.Console.ToString());
            Assert.Equal(1, phone.Get<int>("openpg"));
        }

        [Fact]
        public void TheFirstStartStoresAPlayerIdThatLaterStartsKeep()
        {
            var data = Directory.CreateTempSubdirectory().FullName;
            var preferences = Path.Combine(data, "MonsterRun", "shared_prefs", "monsteride");

            Start(data);
            var stored = File.ReadAllText(preferences);
            Start(data);

            // The file must hold one ide line of digits, and the second launch must leave it
            // unchanged.
            Assert.Matches(@"^ide=\d+\n$", stored);
            Assert.Equal(stored, File.ReadAllText(preferences));
        }

        /// <summary>Starts the game as the launcher does and stops it once it shows the menu.</summary>
        static void Start(string dataFolder)
        {
            var start = new ProcessStartInfo("dotnet", typeof(Game1).Assembly.Location) { RedirectStandardOutput = true };
            start.Environment["XDG_DATA_HOME"] = dataFolder;
            using var game = Process.Start(start);
            string line;
            // This reads until the banner line or the end of output; a null line means the game
            // exited first, and the assert then fails.
            do line = game.StandardOutput.ReadLine(); while (line != null && line != "[ad] banner shown");
            Assert.Equal("[ad] banner shown", line);
            game.Kill();
            game.WaitForExit();
        }
    }
}
