using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace MonsterRun.Tests
{
    /// <summary>The scores server stand-in, started on a free port for the tests of this class.</summary>
    public sealed class ScoreServer : IDisposable
    {
        readonly Process server;
        public readonly WebProxy Proxy;

        public ScoreServer()
        {
            var port = FreePort();
            server = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ScoreServer.dll") + " " + port)
                { RedirectStandardOutput = true });
            // Reading this line waits until the listener has started, so the first request does
            // not reach a closed port.
            Assert.Equal("[scores] listening on port " + port, server.StandardOutput.ReadLine());
            Proxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill is what ends the server, which otherwise loops forever on GetContext.
            server.Kill();
        }
    }

    public class ScoresTests : IClassFixture<ScoreServer>
    {
        readonly ScoreServer server;

        public ScoresTests(ScoreServer server)
        {
            this.server = server;
        }

        /// <summary>A phone on the game-over screen after a run that scored 1, its requests going through the proxy.</summary>
        static Phone GameOver(IWebProxy proxy, string input)
        {
            // This setting holds for the whole process and stays in force until the next test
            // replaces it.
            WebRequest.DefaultWebProxy = proxy;
            var phone = new Phone(input);
            phone.StartRun();
            phone.OneGoodStopThenGameOver();
            return phone;
        }

        [Fact]
        public void ASavedScoreComesBackInTheHighScores()
        {
            var phone = GameOver(server.Proxy, "ann\nSave\n");

            phone.Tap(47, 85);
            Assert.Equal(1, phone.Get<int>("openpg"));
            phone.Tap(50, 78);

            Assert.Equal(4, phone.Get<int>("openpg"));
            // The server keeps every score it was sent while the class runs, so ann's row is found
            // by name, and the same index is then read from the score and floor columns.
            var row = Array.IndexOf(phone.Get<string>("message_name").Split('\n'), "ann");
            Assert.Equal("1", phone.Get<string>("message_score").Split('\n')[row]);
            Assert.Equal("1", phone.Get<string>("message_floor").Split('\n')[row]);
            Assert.Equal("1", phone.Get<string>("message_rank1"));
            Assert.Equal("1", phone.Get<string>("message_score1"));
            phone.Tap(9, 12);
            Assert.Equal(1, phone.Get<int>("openpg"));
        }

        [Fact]
        public void ANameMustHaveOneToEightCharactersAndCancelReturnsToTheMenu()
        {
            // An empty name and a nine-character name must each give the same error toast; bob is
            // typed at the third tap and then cancelled.
            var phone = GameOver(server.Proxy, "\nSave\nabcdefghi\nSave\nbob\nCancel\n");

            phone.Tap(47, 85);
            phone.Tap(47, 85);

            // The number of split pieces minus one is the number of toasts, which must be two.
            Assert.Equal(2, phone.Console.ToString().Split("[toast] Error! No more than 8 Characters!").Length - 1);
            Assert.Equal(3, phone.Get<int>("openpg"));
            phone.Tap(47, 85);
            Assert.Equal(1, phone.Get<int>("openpg"));
            Assert.Equal("0", phone.Get<string>("score"));
        }

        [Fact]
        public void WithoutTheServerSavingAndHighScoresSayThereIsNoConnection()
        {
            // This port was just freed and nothing listens on it, so every request through the
            // proxy fails.
            var phone = GameOver(new WebProxy("http://127.0.0.1:" + ScoreServer.FreePort()), "ann\nSave\n\nCancel\n");

            phone.Tap(47, 85);
            Assert.Equal(3, phone.Get<int>("openpg"));
            phone.Tap(47, 85);
            phone.Tap(50, 78);

            Assert.Equal(2, phone.Console.ToString().Split("[toast] There is no Internet Connection!").Length - 1);
            Assert.Equal(1, phone.Get<int>("openpg"));
        }
    }
}
