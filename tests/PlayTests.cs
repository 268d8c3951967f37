using System;
using System.IO;
using Xunit;

namespace MonsterRun.Tests
{
    public class PlayTests
    {
        /// <summary>A phone on which the start button was tapped.</summary>
        static Phone Play(TextReader input = null)
        {
            var phone = new Phone(input ?? new StringReader(""));
            phone.StartRun();
            return phone;
        }

        [Fact]
        public void AStopInRangeCountsAndTheMonsterRunsOver()
        {
            var phone = Play();

            phone.StopBridge(2, x => x <= 4);

            Assert.Equal(3f, phone.Get<float>("xbridge2"));
            Assert.Equal("1", phone.Get<string>("score"));
            Assert.Equal("1", phone.Get<string>("floor"));
            phone.FramesUntil(() => phone.Get<float>("zbridge2") > 200);
            Assert.Equal(2, phone.Get<int>("openpg"));
            Assert.Equal(0, phone.Get<int>("ymonster"));
        }

        [Fact]
        public void AStopOutOfRangeMakesTheMonsterFallToThatSideAndEndsTheRun()
        {
            // The one empty line is read as the answer that closes the video ad shown by the tap
            // at 50,50.
            var phone = Play(new StringReader("\n"));

            phone.StopBridge(2, x => x <= -10);
            phone.FramesUntil(() => phone.Get<int>("openpg") == 3);

            Assert.Equal(-0.3f, phone.Get<float>("monsterturn"));
            // The text after the first hide must contain a new show of the banner.
            Assert.Contains("[ad] banner shown", phone.Console.ToString().Split("[ad] banner hidden")[1]);
            phone.Tap(50, 50);
            Assert.Contains("[ad] ca-app-pub-0000000000000000/0000000000 is showing", phone.Console.ToString());
            phone.FramesUntil(() => phone.Get<int>("show_gameover") == 1);
            Assert.Equal("0", phone.Get<string>("score"));
        }

        /// <summary>The video ad, closed once 30 seconds of it went by.</summary>
        sealed class WatchedToTheEnd : TextReader
        {
            public Phone Phone;

            public override string ReadLine()
            {
                Phone.Set("srunad", DateTime.Now.AddSeconds(-30));
                return "";
            }
        }

        [Fact]
        public void AVideoAdWatchedToTheEndLetsTheRunContinueWithItsScore()
        {
            var ad = new WatchedToTheEnd();
            var phone = Play(ad);
            // Phone can only be set after Play returns, so nothing may read input before the ad
            // shows, or ReadLine would meet a null Phone.
            ad.Phone = phone;
            phone.OneGoodStopThenGameOver();
            var speed = phone.Get<float>("zmove1");

            // The first tap must set continuegame to 1; the second must return to the run with its
            // score, its floor and the zmove1 speed read above.
            phone.Tap(47, 69);
            Assert.Equal(1, phone.Get<int>("continuegame"));
            phone.Tap(47, 69);

            Assert.Equal(2, phone.Get<int>("openpg"));
            Assert.Equal("1", phone.Get<string>("score"));
            Assert.Equal("1", phone.Get<string>("floor"));
            Assert.Equal(speed, phone.Get<float>("zmove"));
        }

        [Fact]
        public void AVideoAdClosedEarlyDoesNotLetTheRunContinue()
        {
            var phone = Play(new StringReader("\n"));
            phone.OneGoodStopThenGameOver();

            phone.Tap(47, 69);
            phone.Tap(47, 69);

            Assert.Contains("[toast] Watch 30 Seconds Video ad to continue Game!!", phone.Console.ToString());
            Assert.Equal(0, phone.Get<int>("continuegame"));
            Assert.Equal(3, phone.Get<int>("openpg"));
        }

        [Fact]
        public void APerfectStopCountsItsBonusAndItsBridge()
        {
            var phone = Play();

            phone.StopBridge(2, x => x == 1);

            Assert.Equal(0f, phone.Get<float>("xbridge2"));
            Assert.Equal(1, phone.Get<int>("showwords"));
            Assert.Equal("2", phone.Get<string>("score"));
            Assert.Equal("1", phone.Get<string>("floor"));
        }

        [Fact]
        public void ABridgeTurnsBackAtTheRaisedSpeed()
        {
            var phone = Play();
            // With xmove at 1.05, the turn is expected within one step past -40, so the range
            // below runs from -41.05 to -40.
            phone.Set("xmove", 1.05f);

            phone.FramesUntil(() => phone.Get<int>("xbridgeslide2") == 2);
            var turned = phone.Get<float>("xbridge2");
            // One more frame after the turn must move the bridge back toward positive x.
            phone.Frames(1);

            Assert.InRange(turned, -41.05f, -40f);
            Assert.True(phone.Get<float>("xbridge2") > turned);
        }
    }
}
