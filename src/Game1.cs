/*
 * Runs a portrait touch game on Android in which a monster model runs forward along a chain of
 * stone bridges that slide from side to side; each tap stops the current bridge, and a stop near
 * the centre scores while a stop too far out, or a bridge still moving when reached, makes the
 * monster fall. One integer, openpg, selects the screen: 1 menu, 2 play, 3 game over, 4 high
 * scores. Update reads tap gestures and moves the world for the current screen, and Draw renders
 * it and also steps the frame-counted animations. All game state lives in instance fields that
 * both share, and strt resets them for a new or continued run. High scores are read from and saved
 * to a web service with blocking HTTP requests, keyed by a random per-install id kept in shared
 * preferences, and ads gate continuing after game over.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Android.OS;
using Android.Widget;
using System.Net;
using System.IO;
using Google.Ads.Mediation.Admob;
using Android.Gms.Ads;
using System.Xml;


namespace Monster_Run
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont Font1;
        /// <summary>
        /// bridge1 is the fixed starting slab drawn at x 0; bridge2 to bridge7 are the six sliding
        /// bridges, all loaded from one asset name; run1 to run5 are the poses of the monster's run
        /// cycle; rings1 and rings2 are scenery that scrolls and wraps.
        /// </summary>
        Model bridge1, bridge2, bridge3, bridge4, bridge5, bridge6, bridge7, rings1, rings2, run1, run2, run3, run4, run5;
        /// <summary>
        /// ssteps plays every 15 play-screen draws, sstone on each accepted tap during play, and
        /// ssad once when the game-over screen opens.
        /// </summary>
        SoundEffect ssteps, sstone, ssad;

        /// <summary>
        /// Only the camera's Projection is used when drawing; DrawModel builds its own view matrix
        /// from the same eye position given here.
        /// </summary>
        Camera camera;
        private Texture2D imenu, igameover1, igameover2, igameover3, igameover4, iback, iborder,
            ibutton, icontbutton, ividbutton, istrtbutton, whiteRectangle;
        /// <summary>
        /// Activity1 instance that owns the banner ad; LoadContent and game_over create the banner
        /// and every play-screen Update hides it.
        /// </summary>
        Activity1 act = (Activity1)Activity;


        /// <summary>
        /// Score and bridge count are kept as text for drawing and for the save request; iscore and
        /// ifloor hold the same values as integers, and scre updates both together.
        /// </summary>
        string score = "0", floor = "0", stname = "";


        public Game1()
        {
            // Full screen and portrait only, which matches the 720 by 1280 design layout that
            // font_draw scales from.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.IsFullScreen = true;
            graphics.SupportedOrientations = DisplayOrientation.Portrait;
            
        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        /// 

        protected override void Initialize()
        {

            // Eye at (0, 50, 300) looking at the origin; DrawModel uses this same eye for its view
            // matrix, so the two must be changed together.
            camera = new Camera(this, new Vector3(0f, 50f, 300f), Vector3.Zero, 5f);
            Components.Add(camera);

            // Only taps are enabled, and every input loop in Update reads gestures and acts on
            // taps alone.
            TouchPanel.EnabledGestures = GestureType.Tap;

           

            // Runs before base.Initialize, which goes on to call LoadContent, so ide is read or
            // created before content and ads load.
            idchk();
            base.Initialize();
        }
        /// <summary>
        /// 1 while taps may stop bridges; bridgestop and monsterfall set it to 0 so no further
        /// stops are taken once a fall has begun.
        /// </summary>
        int tapstop = 1;
        /// <summary>
        /// Counts draws while the "Perfect!" banner is shown; Draw hides the banner once this
        /// reaches 200, and scre resets it to 1.
        /// </summary>
        int showwordsno = 1;

        /// <summary>
        /// A 1 here makes DrawModel give that bridge a strong blue glow; scre sets the flag of the
        /// bridge just stopped on a perfect stop and clears all of them on an ordinary stop.
        /// </summary>
        int litbridge1 = 1, litbridge2 = 1, litbridge3 = 1, litbridge4 = 1, litbridge5 = 1, litbridge6 = 1, litbridge7 = 1;
        /// <summary>
        /// Emissive tint for bridges that are not glowing; glevel replaces it as the player
        /// advances.
        /// </summary>
        Vector3 bcolor = new Vector3(0f, 0.3f, 0f);
        /// <summary>
        /// Position 1 to 7 in the colour cycle that glevel walks through.
        /// </summary>
        int bridgecolorno = 1;

        /// <summary>
        /// combo is the amount a perfect stop adds to the score; it grows by one on each perfect
        /// stop in a row and returns to 1 on any ordinary stop.
        /// </summary>
        int combo = 1, lives = 3;         
        /// <summary>
        /// Resets every per-run field so play can start again. Start New and the save dialog pass
        /// "0", "0", 1.5 and 1 for a fresh game; Continue passes the current score and floor, the
        /// forward speed saved in zmove1 before the fall, and the current side speed, so progress
        /// and difficulty carry over. The two strings must be integer text, or Convert.ToInt32
        /// throws a FormatException.
        /// </summary>
        private void strt(string _score,string _floor,float _zmove,float _xmove)
        {
            score = _score;
            floor = _floor;
            
            iscore = Convert.ToInt32(_score);
            ifloor = Convert.ToInt32(_floor);
            
            // Back to 0, so the next game over again requires a watched video before Continue is
            // offered.
            continuegame = 0;
            tapstop = 1;
            // Previous stop position. A stop counts as perfect only when its x equals this value
            // exactly; with a side speed of 1 a bridge starting at plus or minus 40 passes exactly
            // through 0, so the first stop of a run can match this 0.
            lastbridge = 0f;
            stname = "";
            message_rank = "";
            message_name = "";
            message_floor = "";
            message_score = "";

            combo = 1;
            // Clears the fall flags of all six sliding bridges, so no bridge left over from the
            // previous run can trigger a fall.
            landmonster2 = 0; landmonster3 = 0; landmonster4 = 0; landmonster5 = 0; landmonster6 = 0; landmonster7 = 0;
            mlandmonster2 = 0; mlandmonster3 = 0; mlandmonster4 = 0; mlandmonster5 = 0; mlandmonster6 = 0; mlandmonster7 = 0;
            showwords = 0; showwordsno = 1;

            litbridge1 = 1; litbridge2 = 1; litbridge3 = 1; litbridge4 = 1; litbridge5 = 1; 
            litbridge6 = 1; litbridge7 = 1;
            bridgecolorno = 1;


            // zmove is how far the world moves toward the camera each Update; xmove is how far a
            // sliding bridge moves sideways each Update.
            zmove = _zmove;xmove = _xmove;
            fallside = 0;

            running = 1;
            runtime = 1;
            // int_act 1 keeps the save-score dialog closed; int_stbridge 0 lets Update start
            // bridge2 sliding once the starting slab has moved far enough.
            int_act = 1;int_stbridge = 0;

            // Restarts the game-over animation from its first state and its image from the offset
            // -600.
            gover = 1;
            gameovertime = 1;
            show_gameover = 0;
            soundtime = 1;

            ymonster = 0;
            // The monster never moves along z; the bridges move toward it instead, and collision
            // tests against this fixed 170.
            zmonster = 170;
            game_over_fall = -600;
            monsterturn = 0f;

            // Starting layout: the slab at 60 and bridge2 80 units behind it at -20, while bridges
            // 3 to 7 wait at z 300 until a tap places each one 60 units behind the bridge before
            // it.
            zrings1 = 200f; zrings2 = -430f;
            zbridge1 = 60f; zbridge2 = -20f; zbridge3 = 300f; zbridge4 = 300f;
            zbridge5 = 300f; zbridge6 = 300f; zbridge7 = 300f;
            xbridge2 = 40f; xbridge3 = -40f; xbridge4 = 40f; xbridge5 = -40f;
            xbridge6 = 40f; xbridge7 = 40f;
            xbridgeslide2 = 0; xbridgeslide3 = 0; xbridgeslide4 = 0; 
            xbridgeslide5 = 0; xbridgeslide6 = 0; xbridgeslide7 = 0;
            // The bridge that the next tap will stop; it goes 2, 3, 4, 5, 6, 7 and back to 2.
            bridgenumber = 2;
        }
        /// <summary>
        /// Pixel rectangles for the game-over panel, its buttons and the high-score back button,
        /// worked out once in LoadContent from the viewport size.
        /// </summary>
        int w_rec3_result,h_rec3_result,hi_rec3_result, w_rec4_cont,h_rec4_cont,wi_rec4_cont, hi_rec4_cont,h_rec5_strt,
           w_rec_back,h_rec_back,wi_rec_back,hi_rec_back;
        

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        /// 



        protected override void LoadContent()
        {

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Each value is the viewport size times a percentage, with the multiply done before
            // the integer divide so small percentages do not truncate to 0; on a 720 by 1280
            // screen h_rec3_result is 1280 * 22 / 100 = 281.
            w_rec3_result = (GraphicsDevice.Viewport.Width) * 0 / 100;
            h_rec3_result= (GraphicsDevice.Viewport.Height) * 22 / 100;
            hi_rec3_result = (GraphicsDevice.Viewport.Height) * 11 / 100;

            w_rec4_cont = (GraphicsDevice.Viewport.Width) * 10 / 100;
            h_rec4_cont = (GraphicsDevice.Viewport.Height) * 62 / 100;
            wi_rec4_cont = (GraphicsDevice.Viewport.Width) * 76 / 100;
            hi_rec4_cont = (GraphicsDevice.Viewport.Height) * 16 / 100;
            h_rec5_strt= (GraphicsDevice.Viewport.Height) * 78 / 100;

            // The back button sits 4% of the width from the left and 11% of the height from the
            // top; its width and its height (hi_rec_back) are both taken from the viewport width.
            w_rec_back = (GraphicsDevice.Viewport.Width) * 4 / 100;
            h_rec_back = (GraphicsDevice.Viewport.Height) * 11/ 100;
            wi_rec_back = (GraphicsDevice.Viewport.Width) * 10 / 100;
            hi_rec_back = (GraphicsDevice.Viewport.Width) * 4 / 100;

            

            // Scale factors from the 720 by 1280 design layout to the real screen; on 1080 by 1920
            // both are 1.5, and font_draw multiplies every text position and size by them.
            h_scr =GraphicsDevice.Viewport.Height/ 1280f;
            w_scr = GraphicsDevice.Viewport.Width / 720f;

            // The same asset name loads six times; ContentManager caches by name, so bridge2 to
            // bridge7 can be one shared model, which is why DrawModel sets each bridge's
            // translation and tint just before drawing it.
            bridge1 = Content.Load<Model>("stonebridge");
            bridge2 = Content.Load<Model>("stonebridge1");
            bridge3 = Content.Load<Model>("stonebridge1");
            bridge4 = Content.Load<Model>("stonebridge1");
            bridge5 = Content.Load<Model>("stonebridge1");
            bridge6 = Content.Load<Model>("stonebridge1");
            bridge7 = Content.Load<Model>("stonebridge1");



            run1 = Content.Load<Model>("Run\\run1");
            run2 = Content.Load<Model>("Run\\run2");
            run3 = Content.Load<Model>("Run\\run3");
            run4 = Content.Load<Model>("Run\\run4");
            run5 = Content.Load<Model>("Run\\run5");
            Font1 = Content.Load<SpriteFont>("Font1");

           imenu = Content.Load<Texture2D>("home");
           iback= Content.Load<Texture2D>("back");
           iborder = Content.Load<Texture2D>("border");
           ibutton = Content.Load<Texture2D>("button");
           ividbutton = Content.Load<Texture2D>("buttonvideo");
           icontbutton = Content.Load<Texture2D>("buttoncontinue");
           istrtbutton = Content.Load<Texture2D>("buttonstrt");
           igameover1 = Content.Load<Texture2D>("monster_gameover1");
           igameover2 = Content.Load<Texture2D>("monster_gameover2");
           igameover3 = Content.Load<Texture2D>("monster_gameover3");
           igameover4 = Content.Load<Texture2D>("monster_gameover4");

           rings1 = Content.Load<Model>("rings");
           rings2 = Content.Load<Model>("rings");

          ssteps= Content.Load<SoundEffect>("steps");
          sstone = Content.Load<SoundEffect>("stone");
          ssad = Content.Load<SoundEffect>("sad");
          


            // Sets the same tap-only gesture mode that Initialize already set.
            TouchPanel.EnabledGestures = GestureType.Tap;

            // A one-pixel white texture filled in code.
            whiteRectangle = new Texture2D(GraphicsDevice, 1, 1);
            whiteRectangle.SetData(new[] { Color.White });

            // Both ads are requested and the banner created only after content has loaded; play
            // later hides the banner and game over creates it again.
            gads_r();
            gads_t();
            act.CreateBannerAd();
            

        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// game-specific content.
        /// </summary>
        /// 
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Runs when the video ad opened from the game-over screen closes. srunad is stamped just
        /// before Show, so more than 28 seconds on screen unlocks Continue by setting continuegame
        /// to 1, and the Continue button then replaces the video button. Closing after 20 seconds
        /// only shows a toast, continuegame stays 0, and the video button stays offered.
        /// </summary>
        public void adclose(object sender, EventArgs e)
        {
           if ((DateTime.Now - srunad).TotalSeconds > 28)
            {

                continuegame = 1;
                
            }
            else
            {
                Toast.MakeText(Android.App.Application.Context, "Watch 30 Seconds Video ad to continue Game!!", ToastLength.Long).Show();
            }
        }
        /// <summary>
        /// Builds a new interstitial each call and starts loading it with a request capped at a G
        /// content rating through the adapter's extras bundle. Any exception is swallowed, so a
        /// failure leaves Interstitial as it was before the call.
        /// </summary>
        private void gads_t()
        {
            try
            {
                Android.Content.Context actual = Android.App.Application.Context;
                Interstitial = new InterstitialAd(actual);
                Interstitial.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
                Bundle b = new Bundle();

                b.PutString("max_ad_content_rating", "G");
                AdMobAdapter admobAdapter = new AdMobAdapter();
                AdRequest.Builder builder = new AdRequest.Builder().AddNetworkExtrasBundle(admobAdapter.Class, b);
                Interstitial.LoadAd(builder.Build());
                
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as gads_t for the ad used to earn a continue, and it also hooks adclose to the
        /// close event. Each call makes a new ad object, so the handler is tied only to the newest
        /// one; the game-over Start New tap and leaving the high-score screen both call this to
        /// fetch a fresh ad.
        /// </summary>
        private void gads_r()
        {
            try
            {
                
                Android.Content.Context actual = Android.App.Application.Context;
                Rewardads = new InterstitialAd(actual);
                Rewardads.AdUnitId = "ca-app-pub-0000000000000000/1111111111";
                
                Bundle b = new Bundle();

                b.PutString("max_ad_content_rating", "G");
                AdMobAdapter admobAdapter = new AdMobAdapter();
                Rewardads.RewardedVideoAdClosed += adclose;
                
                AdRequest.Builder builder = new AdRequest.Builder().AddNetworkExtrasBundle(admobAdapter.Class, b);
                Rewardads.LoadAd(builder.Build());


            }
            catch (Exception)
            {

            }
        }
        
        float h_scr, w_scr;
        /// <summary>
        /// Scores a stop that landed within range; ltbridge is the stopped bridge's x and _bridgeno
        /// which bridge it was. An x equal to the previous stop is perfect: combo grows, that
        /// bridge glows, the banner shows and score rises by the new combo, so three perfect stops
        /// after an ordinary one add 2, 3 and 4. Any other x adds 1, resets combo and clears every
        /// glow. Both cases add one bridge to floor.
        /// </summary>
        private void scre(float ltbridge,int _bridgeno)
        {
           
            // Exact float equality, so both stops must land on the very same x.
            if (lastbridge == ltbridge)
            {
                combo = combo + 1;
                // Only the flag of the bridge just stopped is set; glows on earlier bridges in the
                // streak stay as they were.
                if(_bridgeno==1)
                {
                    litbridge1 = 1;
                }
                else if(_bridgeno == 2)
                {
                    litbridge2= 1;
                }
                else if (_bridgeno == 3)
                {
                    litbridge3 = 1;
                }
                else if (_bridgeno == 4)
                {
                    litbridge4 = 1;
                }
                else if (_bridgeno == 5)
                {
                    litbridge5 = 1;
                }
                else if (_bridgeno == 6)
                {
                    litbridge6 = 1;
                }
                else if (_bridgeno == 7)
                {
                    litbridge7 = 1;
                }
                showwordsno = 1;
                showwords = 1;
                lastbridge = ltbridge;
                iscore = iscore + combo;score = iscore.ToString();
                ifloor = ifloor + 1;floor = ifloor.ToString();
               
                
               
            }
            else
            {
                
                showwords = 0; 
                litbridge1 = 0; litbridge2 = 0; litbridge3 = 0; litbridge4 = 0; 
                litbridge5 = 0; litbridge6 = 0; litbridge7 = 0;
                lastbridge = ltbridge;iscore = iscore + 1;score = iscore.ToString();
                ifloor = ifloor + 1;floor = ifloor.ToString();combo = 1;
            }
            
           
            // Saves the forward speed at this moment, because monsterfall sets zmove to 0 and
            // Continue needs the speed the run had.
            zmove1 = zmove;
           
        }
        /// <summary>
        /// ide identifies this install to the score service; randide holds the value rand_id just
        /// drew.
        /// </summary>
        int ide, randide;

        private void rand_id()
        {
            Random rnd = new Random();
            // Next's upper bound is exclusive, so ids range from 100 to 9999998.
            randide = rnd.Next(100, 9999999);
        }

        /// <summary>
        /// Reads the stored id from the private preference file; -1 is the default that means none
        /// has been stored yet. Any exception is swallowed, leaving ide at whatever it held, 0 on
        /// first use.
        /// </summary>
        private void idchk()
        { 
            try
            {

                
                    Android.Content.ISharedPreferences ipr = Android.App.Application.Context.GetSharedPreferences("monsteride", Android.Content.FileCreationMode.Private);
                    ide = ipr.GetInt("ide", -1);
                if (ide == -1)
                {
                    write_ide();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Draws a random id, stores it with a synchronous Commit, then calls idchk again so ide is
        /// loaded through the same read path.
        /// </summary>
        private void write_ide()
        {
            rand_id();
            Android.Content.ISharedPreferences ipr = Android.App.Application.Context.GetSharedPreferences("monsteride", Android.Content.FileCreationMode.Private);
            Android.Content.ISharedPreferencesEditor ipe = ipr.Edit();

            ipe.PutInt("ide", randide);
            ipe.Commit();
            idchk();

        }
        
        /// <summary>
        /// 0 means Continue first needs a watched video; adclose sets 1 after a long enough view,
        /// and strt sets 0 again.
        /// </summary>
        int continuegame;
        /// <summary>
        /// Hit areas for the menu, game-over and high-score buttons, rebuilt from the viewport size
        /// on each tap.
        /// </summary>
        Rectangle strtagain, continue_game,highscore,highscoreclose,howtoplay;
        /// <summary>
        /// When the continue video was shown; adclose measures the viewing time from this.
        /// </summary>
        DateTime srunad;
        int showwords;
        /// <summary>
        /// x of the last bridge stopped within range, compared by scre to detect perfect stops.
        /// </summary>
        float lastbridge;
        /// <summary>
        /// Set to 1 when a bridge was stopped outside the allowed range, so the monster falls when
        /// it reaches that bridge.
        /// </summary>
        int landmonster2, landmonster3, landmonster4, landmonster5, landmonster6, landmonster7;
        /// <summary>
        /// Set to 1 every Update while a bridge is sliding and cleared when it is stopped within
        /// range, so reaching a bridge that is still moving also makes the monster fall.
        /// </summary>
        int mlandmonster2, mlandmonster3, mlandmonster4, mlandmonster5, mlandmonster6, mlandmonster7;
        /// <summary>
        /// Which side the missed bridge was on: 1 when x was below -6.9, 2 when above 7.3;
        /// monsterfall tilts the monster that way.
        /// </summary>
        int fallside;
        int iscore;
        int ifloor;
        /// <summary>
        /// 0 until bridge2 has been started sliding for this run, so that start happens once.
        /// </summary>
        int int_stbridge;
        /// <summary>
        /// 0 while the game-over animation plays its first pass, then 1, after which the panel and
        /// buttons are drawn and taps go to them.
        /// </summary>
        int show_gameover;
        /// <summary>
        /// Monster height; falling lowers it by 1 per Update down to -50.
        /// </summary>
        int ymonster;
        /// <summary>
        /// Z rotation in radians for the fall tilt: -0.3 for a left fall, 0.3 for a right one.
        /// </summary>
        float monsterturn;
        /// <summary>
        /// Per-bridge slide state: 0 still, 1 moving toward x -40, 2 moving toward x +40.
        /// </summary>
        int xbridgeslide2, xbridgeslide3, xbridgeslide4, xbridgeslide5, xbridgeslide6, xbridgeslide7;
        float zmove1;
        InterstitialAd Rewardads, Interstitial;
        /// <summary>
        /// Runs on every tap of bridge7, so once per six taps. bridgecolorno steps 1 to 7, and the
        /// tint changes on leaving 1, 3, 5 and 7; on leaving 7 it returns to 1 and both speeds
        /// rise, so every 42 taps side speed grows by 0.05 and forward speed by 0.07.
        /// </summary>
        private void glevel()
        {
           
            if(bridgecolorno == 1)
            {
                bcolor = new Vector3(0f, 0.3f, 0.2f);
                bridgecolorno = bridgecolorno + 1;
            }
            else if (bridgecolorno == 3)
            {
                bcolor = new Vector3(0.3f, 0.3f, 0.1f);
                bridgecolorno = bridgecolorno + 1;
            }
            else if (bridgecolorno == 5)
            {
                bcolor = new Vector3(0f, 0.3f, 0f);
                bridgecolorno = bridgecolorno + 1;
            }
            else if (bridgecolorno == 7)
            {
                bcolor = new Vector3(0.4f, 0.5f, 0f);
                bridgecolorno = 1;
               
                xmove = xmove + 0.05f;
                zmove = zmove + 0.07f;
            }
            else
            {
                bridgecolorno = bridgecolorno + 1;
            }

        }
        /// <summary>
        /// Current screen: 1 menu, 2 play, 3 game over, 4 high scores. Update and Draw both branch
        /// on it.
        /// </summary>
        int openpg = 1;
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {

            // The hardware Back button arrives as the gamepad Back button and quits the game.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            if (openpg == 1)
            {
                // Menu taps. Each tap becomes a 10 by 10 box around the touch point and is tested
                // against three buttons, each half the screen wide, placed 25% from the left at
                // 64%, 76% and 86% of the height. On 720 by 1280 the first button covers x 180 to
                // 540 and y 819 to 876.
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample gest = TouchPanel.ReadGesture();
                    if (gest.GestureType == GestureType.Tap)
                    {
                        Rectangle Screen_MouseTouch1 = new Rectangle((int)gest.Position.X - 5, (int)gest.Position.Y - 5, 10, 10);

                        int wstrtagain = (GraphicsDevice.Viewport.Width) * 25 / 100;int hstrtagain = (GraphicsDevice.Viewport.Height) * 64 / 100;
                        int wcont = (GraphicsDevice.Viewport.Width) * 25 / 100;int hcont = (GraphicsDevice.Viewport.Height) * 76 / 100;
                        int whowtoplay = (GraphicsDevice.Viewport.Width) * 25 / 100;int hhowtoplay = (GraphicsDevice.Viewport.Height) * 86 / 100;
                        int wibutton = (GraphicsDevice.Viewport.Width) * 50 / 100;int hibutton = (GraphicsDevice.Viewport.Width) * 8 / 100;
                        strtagain = new Rectangle(wstrtagain, hstrtagain, wibutton, hibutton);
                        highscore = new Rectangle(wcont, hcont, wibutton, hibutton);
                        howtoplay = new Rectangle(whowtoplay, hhowtoplay, wibutton, hibutton);
                        

                        if (strtagain.Intersects(Screen_MouseTouch1))
                        {
                            // Starts play with whatever state the field initializers or the last
                            // strt left.
                            openpg = 2;
                        }
                        if (highscore.Intersects(Screen_MouseTouch1))
                        {

                            // show makes a blocking network request inside Update, so the frame
                            // waits for the reply; it switches to screen 4 only if the whole table
                            // parsed.
                            show();
                        }

                        if (howtoplay.Intersects(Screen_MouseTouch1))
                        {
                            // Standard Android dialog; pressing Close dismisses it, and the
                            // handler only marks it cancelable.
                            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Game.Activity);

                            alert.SetTitle("How to Play");
                            alert.SetMessage("Make the monster run as long as possible. \n\n Tap on the screen to stop the moving bridge and make the way for the monster to continue running. \n\n Store your highscore and compete with others.\n\n Happy gaming!!!");

                            alert.SetNegativeButton("Close", (senderAlert, m) =>
                            {

                                alert.SetCancelable(true);

                            });

                            alert.Create().Show();
                        }
                    }
                }
            }
            else if (openpg == 4)
            {
                // The high-score screen has one button, back; returning to the menu also requests
                // a fresh continue ad.
                while (TouchPanel.IsGestureAvailable)
                {
                    GestureSample gest = TouchPanel.ReadGesture();
                    if (gest.GestureType == GestureType.Tap)
                    {
                        highscoreclose = new Rectangle(w_rec_back, h_rec_back, wi_rec_back, hi_rec_back);
                        Rectangle Screen_MouseTouch1 = new Rectangle((int)gest.Position.X - 5, (int)gest.Position.Y - 5, 10, 10);
                        if (highscoreclose.Intersects(Screen_MouseTouch1))
                        {
                            openpg = 1;
                            gads_r();
                        }
                    }
                }
            }
            else if (openpg == 3)
            {
                // Taps on the game-over screen reach the buttons only after the first pass of the
                // animation.
                if (show_gameover == 1)
                {
                    while (TouchPanel.IsGestureAvailable)
                    {
                        GestureSample gest = TouchPanel.ReadGesture();
                        if (gest.GestureType == GestureType.Tap)
                        {
                            // Start and Continue share left edge, width and height and differ only
                            // in top: 83% and 67% of the screen height.
                            int wstart = (GraphicsDevice.Viewport.Width) * 18 / 100;int hstrtagain = (GraphicsDevice.Viewport.Height) * 83 / 100;
                            int hcontinue = (GraphicsDevice.Viewport.Height) * 67 / 100;
                            int wibutton = (GraphicsDevice.Viewport.Width) * 58 / 100;int hibutton = (GraphicsDevice.Viewport.Width) * 6 / 100;
                            strtagain = new Rectangle(wstart, hstrtagain, wibutton,hibutton);
                            continue_game = new Rectangle(wstart, hcontinue, wibutton, hibutton);
                            Rectangle Screen_MouseTouch1 = new Rectangle((int)gest.Position.X - 5, (int)gest.Position.Y - 5, 10, 10);
                            // Start New reloads both ads and sets int_act to 0; the next Draw then
                            // opens the save-score dialog, whose buttons decide whether the run is
                            // saved before returning to the menu.
                            if (strtagain.Intersects(Screen_MouseTouch1))
                            {
                                gads_r();
                                gads_t();
                                int_act = 0;
                            }
                            if (continue_game.Intersects(Screen_MouseTouch1))
                            {
                                // Without a continue earned, the tap plays the video ad if it has
                                // loaded and is otherwise ignored.
                                if (continuegame == 0)
                                {
                                    
                                    if (Rewardads.IsLoaded)
                                    {
                                        srunad = DateTime.Now;
                                        Rewardads.Show();
                                    }
                                }
                                else if (continuegame == 1)
                                {
                                    
                                    // With a continue earned, the run restarts from the current
                                    // score and floor at the saved forward speed; strt also sets
                                    // continuegame back to 0.
                                    strt(score,floor,zmove1,xmove);
                                    openpg = 2;

                                }
                            }
                            
                        }
                    }
                }
                else if (show_gameover == 0)
                {
                    // While the animation's first pass is still running, any tap shows the
                    // interstitial ad.
                    while (TouchPanel.IsGestureAvailable)
                    {
                        GestureSample gest = TouchPanel.ReadGesture();
                        if (gest.GestureType == GestureType.Tap)
                        {
                            Interstitial.Show();
                        }
                    }
                }
               
            }
            else if (openpg == 2)
            {
                
                // Hidden every play Update, since game_over creates the banner again.
                act.HideBannerAd();
                // Once per run, bridge2 starts sliding when the slab passes z 135; from 60 at 1.5
                // per Update that happens on the 51st Update.
                if (int_stbridge == 0)
                {
                    if (zbridge1 > 135f)
                    {
                        xbridgeslide2 = 1;
                        int_stbridge = 1;
                    }
                }
                if (tapstop == 1)
                {
                    // Each tap stops the bridge named by bridgenumber. It first places the next
                    // bridge 60 units further back at its starting side and starts it sliding,
                    // then checks the stopped bridge's x. An x outside -6.9 to 7.3 records the
                    // fall side, freezes every bridge through bridgestop and marks the stopped
                    // bridge as a fall point; an x inside the range scores through scre and clears
                    // that bridge's fall flags. The six branches differ only in which bridges they
                    // use.
                    while (TouchPanel.IsGestureAvailable)
                    {

                        GestureSample gest = TouchPanel.ReadGesture();
                        
                        if (gest.GestureType == GestureType.Tap)
                        {
                            
                            if (bridgenumber == 2)
                            {
                                sstone.Play();
                                xbridgeslide2 = 0;
                                // The next bridge starts from x -40 with state 1; since that
                                // already meets the -40 limit, it turns on the next Update and
                                // slides right.
                                zbridge3 = zbridge2 - 60f;
                                xbridge3 = -40f;
                                xbridgeslide3 = 1;
                                bridgenumber = 3;
                                // The allowed range for a stop is -6.9 to 7.3; anything beyond
                                // either end is a miss.
                                if (xbridge2 < -6.9 || xbridge2 > 7.3)
                                {
                                    if (xbridge2 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge2 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    // Freezes every bridge, including the one just placed, and
                                    // blocks further taps, so the run is over once the monster
                                    // reaches this bridge.
                                    bridgestop();
                                    landmonster2 = 1;
                                }
                                else
                                {
                                    scre(xbridge2,2); 
                                    mlandmonster2 = 0;
                                    landmonster2 = 0;
                                }


                            }
                            else if (bridgenumber == 3)
                            {
                                sstone.Play();
                                xbridgeslide3 = 0;
                                zbridge4 = zbridge3 - 60f;
                                xbridge4 = 40f;
                                xbridgeslide4 = 1;
                                bridgenumber = 4;

                                if (xbridge3 < -6.9 || xbridge3 > 7.3)
                                {
                                    if (xbridge3 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge3 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    landmonster3 = 1;
                                    bridgestop();
                                }
                                else
                                {
                                    landmonster3 = 0; mlandmonster3 = 0;
                                    scre(xbridge3, 3);
                                }
                            }
                            else if (bridgenumber == 4)
                            {
                                sstone.Play();
                                xbridgeslide4 = 0;
                                zbridge5 = zbridge4 - 60f;
                                xbridge5 = -40f;
                                xbridgeslide5 = 1;
                                bridgenumber = 5;

                                if (xbridge4 < -6.9 || xbridge4 > 7.3)
                                {
                                    if (xbridge4 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge4 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    landmonster4 = 1;
                                    bridgestop();
                                }
                                else
                                {
                                    landmonster4 = 0; mlandmonster4 = 0;
                                    scre(xbridge4,4);
                                }
                            }
                            else if (bridgenumber == 5)
                            {
                                sstone.Play();
                                xbridgeslide5 = 0;
                                zbridge6 = zbridge5 - 60f;
                                xbridge6 = 40f;
                                xbridgeslide6 = 1;
                                bridgenumber = 6;

                                if (xbridge5 < -6.9 || xbridge5 > 7.3)
                                {
                                    if (xbridge5 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge5 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    landmonster5 = 1;
                                    bridgestop();
                                }
                                else
                                {
                                    landmonster5 = 0; mlandmonster5 = 0;
                                    scre(xbridge5,5);
                                }
                            }
                            else if (bridgenumber == 6)
                            {
                                sstone.Play();
                                xbridgeslide6 = 0;
                                zbridge7 = zbridge6 - 60f;
                                xbridge7 = 40f;
                                xbridgeslide7 = 1;
                                bridgenumber = 7;

                                if (xbridge6 < -6.9 || xbridge6 > 7.3)
                                {
                                    if (xbridge6 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge6 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    landmonster6 = 1;
                                    bridgestop();
                                }
                                else
                                {
                                    landmonster6 = 0; mlandmonster6 = 0;
                                    scre(xbridge6,6);
                                }
                            }
                            else if (bridgenumber == 7)
                            {
                                sstone.Play();
                                // A tap on bridge7 also advances the colour cycle and can raise
                                // speeds before the chain wraps.
                                glevel();
                                xbridgeslide7 = 0;
                                // The six bridge objects are reused in a ring: after bridge7,
                                // bridge2 is moved to 60 units behind bridge7 and slides again.
                                zbridge2 = zbridge7 - 60f;
                                xbridge2 = -40f;
                                xbridgeslide2 = 1;
                                bridgenumber = 2;

                                if (xbridge7 < -6.9 || xbridge7 > 7.3)
                                {
                                    if (xbridge7 < -6.9)
                                    {
                                        fallside = 1;
                                    }
                                    if (xbridge7 > 7.3)
                                    {
                                        fallside = 2;
                                    }
                                    landmonster7 = 1;
                                    bridgestop();
                                }
                                else
                                {
                                    landmonster7 = 0; mlandmonster7 = 0;
                                    scre(xbridge7,7);
                                }
                            }
                        }
                    }
                }


                // Everything scrolls toward the camera by zmove each Update while the monster
                // stays at z 170; this movement is what carries each bridge to the monster.
                zbridge1 = zbridge1 + zmove;
                zbridge2 = zbridge2 + zmove;
                zbridge3 = zbridge3 + zmove;
                zbridge4 = zbridge4 + zmove;
                zbridge5 = zbridge5 + zmove;
                zbridge6 = zbridge6 + zmove;
                zbridge7 = zbridge7 + zmove;
                zrings1 = zrings1 + zmove;
                zrings2 = zrings2 + zmove;

                // Each ring jumps from 830 back to -430, a span of 1260, and the two start 630
                // apart, so one is always ahead of the other by half the span.
                if (zrings1 > 830f) { zrings1 = -430f; }
                if (zrings2 > 830f) { zrings2 = -430f; }

                // Moves sliding bridges sideways. The limit is checked before stepping, so with a
                // speed that does not divide 40 evenly a bridge can pass slightly beyond plus or
                // minus 40 before turning. Every sliding bridge keeps its still-moving fall flag
                // set.
                if (xbridgeslide2 == 1)
                {
                    mlandmonster2 = 1;
                    if (xbridge2 <= -40f)
                    {
                        xbridgeslide2 = 2;
                    }
                    else
                    {
                        xbridge2 = xbridge2 - xmove;
                    }
                }
                else if (xbridgeslide2 == 2)
                {
                    mlandmonster2 = 1;
                    if (xbridge2 >= 40f)
                    {
                        xbridgeslide2 = 1;
                    }
                    else
                    {
                        xbridge2 = xbridge2 + xmove;
                    }
                }

                if (xbridgeslide3 == 1)
                {
                    mlandmonster3 = 1;
                    if (xbridge3 <= -40f)
                    {
                        xbridgeslide3 = 2;
                    }
                    else
                    {
                        xbridge3 = xbridge3 - xmove;
                    }
                }
                else if (xbridgeslide3 == 2)
                {
                    mlandmonster3 = 1;
                    if (xbridge3 >= 40f)
                    {
                        xbridgeslide3 = 1;
                    }
                    else
                    {
                        xbridge3 = xbridge3 + xmove;
                    }
                }

                if (xbridgeslide4 == 1)
                {
                    mlandmonster4 = 1;
                    if (xbridge4 <= -40f)
                    {
                        xbridgeslide4 = 2;
                    }
                    else
                    {
                        xbridge4 = xbridge4 - xmove;
                    }
                }
                else if (xbridgeslide4 == 2)
                {
                    mlandmonster4 = 1;
                    if (xbridge4 >= 40f)
                    {
                        xbridgeslide4 = 1;
                    }
                    else
                    {
                        xbridge4 = xbridge4 + xmove;
                    }
                }

                if (xbridgeslide5 == 1)
                {
                    mlandmonster5 = 1;
                    if (xbridge5 <= -40f)
                    {
                        xbridgeslide5 = 2;
                    }
                    else
                    {
                        xbridge5 = xbridge5 - xmove;
                    }
                }
                else if (xbridgeslide5 == 2)
                {
                    mlandmonster5 = 1;
                    if (xbridge5 >= 40f)
                    {
                        xbridgeslide5 = 1;
                    }
                    else
                    {
                        xbridge5 = xbridge5 + xmove;
                    }
                }

                if (xbridgeslide6 == 1)
                {
                    mlandmonster6 = 1;
                    if (xbridge6 <= -40f)
                    {
                        xbridgeslide6 = 2;
                    }
                    else
                    {
                        xbridge6 = xbridge6 - xmove;
                    }
                }
                else if (xbridgeslide6 == 2)
                {
                    mlandmonster6 = 1;
                    if (xbridge6 >= 40f)
                    {
                        xbridgeslide6 = 1;
                    }
                    else
                    {
                        xbridge6 = xbridge6 + xmove;
                    }
                }

                if (xbridgeslide7 == 1)
                {
                    mlandmonster7 = 1;
                    if (xbridge7 <= -40f)
                    {
                        xbridgeslide7 = 2;
                    }
                    else
                    {
                        xbridge7 = xbridge7 - xmove;
                    }
                }
                else if (xbridgeslide7 == 2)
                {
                    mlandmonster7 = 1;
                    if (xbridge7 >= 40f)
                    {
                        xbridgeslide7 = 1;
                    }
                    else
                    {
                        xbridge7 = xbridge7 + xmove;
                    }
                }

                // Checks for falls after this Update's movement.
                collision();
            }






            // Updates the game components, including the camera.
            base.Update(gameTime);
            
        }

        /// <summary>
        /// Stops every sliding bridge and blocks taps; Update calls it when a stop misses the
        /// range.
        /// </summary>
        private void bridgestop()
        {
            tapstop = 0;
            xbridgeslide2 = 0;
            xbridgeslide3 = 0;
            xbridgeslide4 = 0; xbridgeslide5 = 0; xbridgeslide6 = 0; xbridgeslide7 = 0;
        }





        /// <summary>
        /// Checks whether the monster has reached a bridge it should fall from. Only z positions
        /// are compared, so sideways offset plays no part: a radius of 5 for the monster and 15 for
        /// a bridge means a bridge counts once its z is within about 20 of 170. The starting slab
        /// is never checked. The local spheres reuse the names of the bridge model fields and hide
        /// them inside this method.
        /// </summary>
        private void collision()
        {
            
            //smonster
            BoundingSphere monst;

            monst.Center = new Vector3(0, 0, zmonster);
            monst.Radius = 5f;

            //sbridge
            BoundingSphere bridge2, bridge3, bridge4, bridge5, bridge6, bridge7;

            bridge2.Center = new Vector3(0f, 0f, zbridge2);
            bridge2.Radius = 15f;
            bridge3.Center = new Vector3(0f, 0f, zbridge3);
            bridge3.Radius = 15f;
            bridge4.Center = new Vector3(0f, 0f, zbridge4);
            bridge4.Radius = 15f;
            bridge5.Center = new Vector3(0f, 0f, zbridge5);
            bridge5.Radius = 15f;
            bridge6.Center = new Vector3(0f, 0f, zbridge6);
            bridge6.Radius = 15f;
            bridge7.Center = new Vector3(0f, 0f, zbridge7);
            bridge7.Radius = 15f;

            // A fall happens only on bridges flagged as missed or still sliding; a bridge stopped
            // within range is passed safely.
            if (monst.Intersects(bridge2) == true)
            {
                if (landmonster2 == 1 || mlandmonster2 == 1)
                {
                    monsterfall();
                }
            }
            if (monst.Intersects(bridge3) == true)
            {
                if (landmonster3 == 1 || mlandmonster3 == 1)
                {
                    monsterfall();
                }
            }
            if (monst.Intersects(bridge4) == true)
            {
                if (landmonster4 == 1 || mlandmonster4 == 1)
                {
                    monsterfall();
                }
            }
            if (monst.Intersects(bridge5) == true)
            {
                if (landmonster5 == 1 || mlandmonster5 == 1)
                {
                    monsterfall();
                }
            }
            if (monst.Intersects(bridge6) == true)
            {
                if (landmonster6 == 1 || mlandmonster6 == 1)
                {
                    monsterfall();
                }
            }
            if (monst.Intersects(bridge7) == true)
            {
                if (landmonster7 == 1 || mlandmonster7 == 1)
                {
                    monsterfall();
                }
            }
        }


        /// <summary>
        /// Vertical offset of the first game-over image, which slides down from here.
        /// </summary>
        int game_over_fall = -600;
        int gover = 1, gameovertime = 1, soundtime = 1, zmonster = 170;
        /// <summary>
        /// zmove and xmove hold the speeds of the first run; strt sets them for later runs.
        /// </summary>
        float zmove = 1.5f, xmove = 1f, xmove2 = 0.9f, xmove3 = 1f, xmove4 = 1.1f, xmove5 = 1.2f;
        float zrings1 = 200f, zrings2 = -430f;
        /// <summary>
        /// Same starting layout that strt restores.
        /// </summary>
        float zbridge1 = 60f, zbridge2 = -20f, zbridge3 = 300f, zbridge4 = 300f, zbridge5 = 300f, zbridge6 = 300f, zbridge7 = 300f;
        float xbridge2 = 40f, xbridge3 = -40f, xbridge4 = 40f, xbridge5 = -40f, xbridge6 = 40f, xbridge7 = 40f;
        int bridgenumber = 2;


        /// <summary>
        /// Called every Update while the monster overlaps a fall bridge. It blocks taps, stops the
        /// world by setting zmove to 0, tilts the monster to the recorded side and lowers it one
        /// unit. Because the world stops, the overlap stays, so from y 0 the monster drops for 50
        /// Updates and the 51st calls game_over.
        /// </summary>
        private void monsterfall()
        {
            tapstop = 0;
            if (ymonster > -50)
            {
                ymonster = ymonster - 1;
                if (fallside == 1)
                {
                    monsterturn = -0.3f;
                }
                else if (fallside == 2)
                {
                    monsterturn = 0.3f;
                }
                zmove = 0.0f;
                
            }
            else
            {
                // After this the screen is 3, Update no longer runs the play branch, and game_over
                // is not reached again for this fall.
                game_over();
            }
        }

        
        /// <summary>
        /// Switches to the game-over screen, brings the banner back and plays the sad sound.
        /// </summary>
        private void game_over()
        {
            act.CreateBannerAd();
            openpg = 3;
            ssad.Play();
        }

       

        /// <summary>
        /// running picks the run-cycle pose (1 to 8) and runtime counts draws spent on it; int_act
        /// is 0 only when the save-score dialog should open.
        /// </summary>
        int running = 1, runtime = 1, int_act = 1;
        /// <summary>
        /// Draws one model, with modval saying which object it is and so which position to use: 1
        /// the slab, 3, 4, 5, 7, 8 and 9 bridges 2 to 7, 11 and 12 the rings, 2 the monster. It
        /// sets each mesh effect's world, tint, view and projection just before the mesh is drawn,
        /// which lets bridges that share one cached model appear at their own places and tints.
        /// </summary>
        public void DrawModel(Model modl,int modval)
        {
            Matrix[] transforms = new Matrix[modl.Bones.Count];
            modl.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in modl.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    if (modval == 1)
                    {
                        // The slab's tint is set only when litbridge1 is 1; otherwise its effect
                        // keeps whatever emissive colour it last held.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(0f, 0, zbridge1);
                        if (litbridge1 == 1)
                        {effect.EmissiveColor = bcolor;}
                    }
                    if (modval == 3)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge2, 0, zbridge2);
                        // The base tint is set first and then replaced by the blue glow if the
                        // bridge is lit, so each draw resets the shared effect.
                        effect.EmissiveColor = bcolor;
                        if (litbridge2 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }
                    if (modval == 4)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge3, 0, zbridge3);
                        effect.EmissiveColor = bcolor;
                        if (litbridge3 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }
                    if (modval == 5)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge4, 0, zbridge4);
                        effect.EmissiveColor = bcolor;
                        if (litbridge4 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }
                    if (modval == 7)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge5, 0, zbridge5);
                        effect.EmissiveColor = bcolor;
                        if (litbridge5 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }
                    if (modval == 8)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge6,0, zbridge6);
                        effect.EmissiveColor = bcolor;
                        if (litbridge6 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }
                    if (modval == 9)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(xbridge7, 0, zbridge7);
                        effect.EmissiveColor = bcolor;
                        if (litbridge7 == 1)
                        {
                            effect.EmissiveColor = new Vector3(0f, 0f, 2f);
                        }
                    }

                    if (modval == 11)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(0, 0, zrings1);
                    }
                    if (modval == 12)
                    {
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateTranslation(0, 0, zrings2);
                    }

                    if (modval == 2)
                    {
                        // The monster is tilted about Z at its own origin first and only then
                        // moved to its height and z, so the tilt does not swing it sideways.
                        effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateRotationZ(monsterturn) * Matrix.CreateTranslation(0, ymonster, zmonster);
                    }

                    // Fixed view from the same eye point the camera was created with.
                    effect.View = Matrix.CreateLookAt(new Vector3(0f, 50f, 300f), Vector3.Zero, Vector3.Up);
                    effect.Projection = this.camera.Projection;
                }
                mesh.Draw();
            }


        }


        /// <summary>
        /// Draws text in 720 by 1280 design coordinates. Position is scaled by the width and height
        /// factors, but size only by the height factor; on 1080 by 1920, (40, 40) at scale 1
        /// becomes (60, 60) at scale 1.5. Each call opens and closes its own sprite batch.
        /// </summary>
        private void font_draw(string text,Vector2 fontpos,float scale,Color color)
        {
            spriteBatch.Begin();

           
            spriteBatch.DrawString(Font1, text,
               new Vector2(fontpos.X * w_scr, fontpos.Y * h_scr ),
               color, 0, new Vector2(0f, 0f),
                scale * h_scr, SpriteEffects.None, 0.5f);
            
            spriteBatch.End();
        }

        /// <summary>
        /// Fetches the high-score table for this install's id and fills the text columns for screen
        /// 4. The reply must contain at least 21 of each of the Rank, name, floor and score
        /// elements: the first 20 become newline-separated column strings and the 21st is the
        /// player's own row. A network or parse error, or fewer elements (the node list then
        /// returns null), lands in the catch, which shows a toast and leaves the screen on the
        /// menu.
        /// </summary>
        private void show()
        {
            try
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Game.Activity);
                alert.SetTitle("Save your Score");

                // Cleared first so a new fetch does not append to the last one.
                message_rank = "";
                message_name = "";
                message_floor = "";
                message_score = "";

                message_rank1 = "";
                message_name1 = "";
                message_floor1 = "";
                message_score1 = "";
                
                // The request carries the action and the install id as query parameters.
                WebRequest request = WebRequest.Create("http://scores.example/monsxml.aspx?val=show&viewid=" + ide + "");

                // If required by the server, set the credentials.
                request.Credentials = CredentialCache.DefaultCredentials;

                // Get the response.
                using WebResponse response = request.GetResponse();

                // Get the stream containing content returned by the server.
                Stream dataStream = response.GetResponseStream();

                // Open the stream using a StreamReader for easy access.
                using StreamReader reader = new StreamReader(dataStream);

                // Read the content.
                string responseFromServer = reader.ReadToEnd();

                // Clean up the streams.
                reader.Close();
                response.Close();

                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser will not fetch external DTDs or entities named in
                // the reply.
                doc.XmlResolver = null;
                doc.LoadXml( responseFromServer );

                XmlNodeList rank1 = doc.GetElementsByTagName("Rank");
                XmlNodeList name1 = doc.GetElementsByTagName("name");
                XmlNodeList floor1 = doc.GetElementsByTagName("floor");
                XmlNodeList score1 = doc.GetElementsByTagName("score");

                for (int i = 0; i < 20;i ++ )
                {
                    // InnerXml keeps any markup or escaped characters inside the element as
                    // written, so they are drawn as they came.
                    message_rank = message_rank + rank1[i].InnerXml;
                    message_rank = message_rank + "\n";
                }

                for (int i = 0; i < 20; i++)
                {
                    message_name = message_name + name1[i].InnerXml;
                    message_name = message_name + "\n";
                }

                for (int i = 0; i < 20; i++)
                {
                    message_floor = message_floor + floor1[i].InnerXml;
                    message_floor = message_floor + "\n";
                }

                for (int i = 0; i < 20; i++)
                {
                    message_score = message_score + score1[i].InnerXml;
                    message_score = message_score + "\n";
                }

                // Index 20 is the entry after the top twenty, shown as the player's own best.
                message_rank1 = message_rank1 + rank1[20].InnerXml;
                message_name1 = message_name1 + name1[20].InnerXml;
                message_floor1 = message_floor1 + floor1[20].InnerXml;
                message_score1 = message_score1 + score1[20].InnerXml;
                // Set only after every element was read, so a partial reply never opens the
                // high-score screen.
                openpg = 4;
            }
            catch (Exception)
            {
                Toast.MakeText(Android.App.Application.Context, "There is no Internet Connection!", ToastLength.Long).Show();
            }
            
        }

        private void loadxml()
        {
        }

        
        /// <summary>
        /// Each string is one column of the high-score table, one row per line; the names ending in
        /// 1 hold the player's own row.
        /// </summary>
        string message_score = "", message_score1 = "";
        string message_rank = "", message_name = "", message_floor = "",
            message_rank1 = "", message_name1 = "", message_floor1 = "";

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {



            if (openpg == 1)
            {
                // Menu: the home image fills the screen, with the how-to-play label drawn on top.
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Begin();

                spriteBatch.Draw(imenu, new Rectangle(0, 0,
                    graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);


                spriteBatch.End();
                
                font_draw("How to play", new Vector2(250f, 1100f), 1f, Color.Red);

                
            }
            else if (openpg == 4)
            {
                GraphicsDevice.Clear(Color.White);

                // Header bar placed at 9% of the height, across the full width, and 12% of the
                // width tall.
                int w_rec_border = (GraphicsDevice.Viewport.Width) * 0 / 100;
                int h_rec_border = (GraphicsDevice.Viewport.Height) * 9 / 100;
                int hi_rec_border = (GraphicsDevice.Viewport.Width) * 12 / 100;
                
                spriteBatch.Begin();
                spriteBatch.Draw(iborder, new Rectangle(w_rec_border, h_rec_border,
                    GraphicsDevice.Viewport.Width, hi_rec_border), Color.White);
                spriteBatch.Draw(iback, new Rectangle(w_rec_back, h_rec_back, wi_rec_back, hi_rec_back), Color.White);

                spriteBatch.End();

                font_draw("HighScores", new Vector2(250f, 140f), 1f, Color.White);
                

                font_draw("Rank", new Vector2(40f, 200f), 0.8f, Color.Blue);
                font_draw("  Name", new Vector2(130f, 200f), 0.8f, Color.Blue);
                font_draw( "Floor", new Vector2(370f, 200f), 0.8f, Color.Blue);
                font_draw("Score", new Vector2(540f, 200f), 0.8f, Color.Blue);
                // Each column is one multi-line string, so rows line up only because the four
                // columns are drawn at the same y with the same font and scale.
                font_draw(message_rank, new Vector2(70f, 250f), 0.8f, Color.BlueViolet);
                font_draw(message_name, new Vector2(130f, 250f), 0.8f, Color.BlueViolet);
                font_draw(message_floor, new Vector2(370f, 250f), 0.8f, Color.BlueViolet);
                font_draw( message_score, new Vector2(540f, 250f), 0.8f, Color.BlueViolet);
                
                font_draw("Your Best Score", new Vector2(40f, 1115f), 0.8f, Color.Red);
                

                font_draw("Rank", new Vector2(40f, 1150f), 0.8f, Color.Blue);
                font_draw( "  Name", new Vector2(160f, 1150f), 0.8f, Color.Blue);
                font_draw( "Floor", new Vector2(400f, 1150f), 0.8f, Color.Blue);
                font_draw( "Score", new Vector2(550f, 1150f), 0.8f, Color.Blue);
                font_draw( message_rank1, new Vector2(45f, 1180f), 0.8f, Color.BlueViolet);
                font_draw( message_name1, new Vector2(160f, 1180f), 0.8f, Color.BlueViolet);
                font_draw( message_floor1, new Vector2(400f, 1180f), 0.8f, Color.BlueViolet);
                font_draw( message_score1, new Vector2(550f, 1180f), 0.8f, Color.BlueViolet);

            }
            else if (openpg == 2)
            {
                GraphicsDevice.Clear(Color.WhiteSmoke);
                // The score bar at the top is 17% of the screen width tall.
                int hi_rec3 = (GraphicsDevice.Viewport.Width) * 17 / 100;


                // All seven bridges are drawn each frame, including ones parked at z 300 that have
                // not been placed yet.
                DrawModel(bridge1, 1);
                DrawModel(bridge2, 3);
                DrawModel(bridge3, 4);
                DrawModel(bridge4, 5);
                DrawModel(bridge5, 7);
                DrawModel(bridge6, 8);
                DrawModel(bridge7, 9);
                DrawModel(rings1, 11);
                DrawModel(rings2, 12);
                // Run cycle: poses 1, 2, 3, 4, 5, 4, 3, 2, each held for 5 draws, so one full
                // stride is 40 draws. It advances in Draw, so its speed follows the draw rate
                // rather than the world's movement.
                if (running == 1)
                {
                    DrawModel(run1, 2);
                    if (runtime == 5)
                    {
                        running = 2;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 2)
                {
                    DrawModel(run2, 2);
                    if (runtime == 5)
                    {
                        running = 3;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 3)
                {
                    DrawModel(run3, 2);
                    if (runtime == 5)
                    {
                        running = 4;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 4)
                {
                    DrawModel(run4, 2);
                    if (runtime == 5)
                    {
                        running = 5;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 5)
                {
                    DrawModel(run5, 2);
                    if (runtime == 5)
                    {
                        running = 6;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 6)
                {
                    DrawModel(run4, 2);
                    if (runtime == 5)
                    {
                        running = 7;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 7)
                {
                    DrawModel(run3, 2);
                    if (runtime == 5)
                    {
                        running = 8;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                else if (running == 8)
                {
                    DrawModel(run2, 2);
                    if (runtime == 5)
                    {
                        running = 1;
                        runtime = 1;
                    }
                    else
                    {
                        runtime = runtime + 1;
                    }
                }
                

                // Footstep sound every 15 draws, and it keeps playing while the monster falls.
                if (soundtime == 15)
                {
                    soundtime = 1;
                    ssteps.Play();
                }
                else
                {
                    soundtime = soundtime + 1;
                }
               

                // "Perfect!" and the current combo stay up for up to 200 draws after a perfect
                // stop; another perfect stop restarts the count through scre.
                if (showwords == 1)
                {

                    font_draw( " Perfect!", new Vector2(250f, 550) , 1.5f, Color.Red);
                    font_draw("x " + combo, new Vector2(300f, 475) , 2f, Color.Red);
                   
                    
                    if (showwordsno == 200)
                    {
                        showwords = 0;
                    }
                    else {showwordsno = showwordsno + 1;}
                }
                spriteBatch.Begin();
                spriteBatch.Draw(iborder, new Rectangle(0, 0,
                     GraphicsDevice.Viewport.Width, hi_rec3), Color.White);
                
                spriteBatch.End();

                font_draw("Score: " + score, new Vector2(40f, 40f), 1f, Color.White);
                font_draw( "Bridge: " + floor, new Vector2(370f, 40f), 1f, Color.White);

                // SpriteBatch changes blend, sampler and depth state, so they are restored here
                // for the 3D models drawn at the start of the next frame.
                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            }
            else if (openpg == 3)
            {
                GraphicsDevice.Clear(Color.White);

                // Game-over animation driven by gover. State 1 slides the image down 20 pixels per
                // draw from -600; it is last drawn at -80, after which state 5 holds it at -100.
                // States 5 to 11 then show images 4, 1, 2, 3, 3, 2, 1 for 10 draws each and state
                // 12 shows image 4 for 15, then the cycle goes back to 5 and show_gameover becomes
                // 1. The cycle keeps repeating behind the panel.
                if (gover == 1)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover4, new Rectangle(0, game_over_fall,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();

                    // From -600 in steps of 20 the offset reaches -80 on the 27th draw, the first
                    // value above -100.
                    if (game_over_fall > -100)
                    {
                        gover = 5;
                    }
                    else
                    {
                        game_over_fall = game_over_fall + 20;
                    }
                }
                else if (gover == 5)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover4, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 6;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 6)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover1, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 7;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 7)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover2, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 8;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 8)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover3, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 9;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 9)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover3, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 10;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 10)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover2, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 11;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 11)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover1, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    if (gameovertime == 10)
                    {
                        gover = 12;
                        gameovertime = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                else if (gover == 12)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(igameover4, new Rectangle(0, -100,
                         graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.End();
                    // State 12 lasts longer than the others and ends the first pass by turning on
                    // the result panel and buttons.
                    if (gameovertime == 15)
                    {
                        gover = 5;
                        gameovertime = 1;
                        show_gameover = 1;
                    }
                    else
                    {
                        gameovertime = gameovertime + 1;
                    }
                }
                if (show_gameover == 1)
                {
                    string scoretext = "   Score: " + score, bridgestext = "   Travelled Bridges: " + floor;

                    spriteBatch.Begin();

                    spriteBatch.Draw(iborder, new Rectangle(w_rec3_result, h_rec3_result,
                         GraphicsDevice.Viewport.Width, hi_rec3_result), Color.White);

                    spriteBatch.End();

                    font_draw(
                        " Game Over!!!", new Vector2(100f, 180f), 2f, Color.Red);
                    font_draw(
                        bridgestext, new Vector2(100f, 300), 1f, Color.White);

                    font_draw(
                        scoretext, new Vector2(100f, 350), 1f, Color.White);

                    
                        // The video button is drawn only once the continue ad has loaded; until
                        // then that spot stays empty and tapping it does nothing. After a long
                        // enough view the Continue button is drawn there instead.
                        if (continuegame == 0)
                        {
                            if (Rewardads.IsLoaded)
                            {
                                spriteBatch.Begin();

                                spriteBatch.Draw(ividbutton, new Rectangle(w_rec4_cont, h_rec4_cont,
                                     wi_rec4_cont, hi_rec4_cont), Color.White);

                                spriteBatch.End();
                                font_draw( "WATCH A VIDEO AD TO", new Vector2(260f, 865) , 0.7f, Color.White);
                                font_draw("   RESUME GAME!", new Vector2(270f, 910), 0.7f, Color.White);
                            }
                        }
                        else
                        {
                            spriteBatch.Begin();

                            spriteBatch.Draw(icontbutton, new Rectangle(w_rec4_cont, h_rec4_cont,
                                 wi_rec4_cont, hi_rec4_cont), Color.White);

                            spriteBatch.End();
                            font_draw("Continue Game", new Vector2(260f, 875), 1f, Color.White);
                        }



                        // Start New is drawn under the other button, at 78% of the height, with
                        // the same size.
                        spriteBatch.Begin();

                        spriteBatch.Draw(istrtbutton, new Rectangle(w_rec4_cont, h_rec5_strt,
                             wi_rec4_cont, hi_rec4_cont), Color.White);

                        spriteBatch.End();

                        font_draw("Start New Game", new Vector2(260f, 1075), 1f, Color.White);
                       

                    // Opened from Draw the frame after Start New is tapped; int_act goes back to 1
                    // straight after Show, so only one dialog opens. Save accepts 1 to 8
                    // characters and sends the score, and otherwise shows a toast and leaves the
                    // game-over screen up so Start New can be tapped again. Cancel starts a fresh
                    // game state and returns to the menu without saving.
                    if (int_act == 0)
                    {
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Game.Activity);
                        alert.SetTitle("Save your Score");


                        Android.Widget.EditText input = new Android.Widget.EditText(Game.Activity);
                        alert.SetView(input);


                        alert.SetPositiveButton("Save", (e, m) =>
                        {
                            if (input.Text.Length == 0 || input.Text.Length > 8)
                            {
                                Toast.MakeText(Android.App.Application.Context, "Error! No more than 8 Characters!", ToastLength.Long).Show();

                            }
                            else
                            {
                                stname = input.Text;
                                insertsave();
                            }
                        });


                        alert.SetNegativeButton("Cancel", (e, m) =>
                        {

                            alert.SetCancelable(true);
                            
                            strt("0", "0",1.5f,1f);
                            openpg = 1;
                            
                        });



                        alert.Create().Show();
                        int_act = 1;
                    }


                }

               
            }
            
            base.Draw(gameTime);
        }
       


        /// <summary>
        /// Sends this install's id, the chosen name, the bridge count and the score to the service.
        /// Once the request returns a response, the game resets and returns to the menu; any
        /// exception shows a toast instead and leaves the game-over screen as it was. Only the
        /// response status is written to the console, and the reply body is never read.
        /// </summary>
        private void insertsave()
        {
            try
            {
                // The name is percent-escaped so spaces and symbols survive the query string;
                // floor and score are digit strings built from integers and need no escaping.
                WebRequest request = WebRequest.Create("http://scores.example/monsxml.aspx?val=insert&id="
                    + ide+ "&name="+ System.Uri.EscapeDataString(stname ?? "")+"&floor="+floor+"&score="+ score + "");

                // If required by the server, set the credentials.
                request.Credentials = CredentialCache.DefaultCredentials;

                // Get the response.
                using WebResponse response = request.GetResponse();

                // Display the status.
                Console.WriteLine(((HttpWebResponse)response).StatusDescription);

                // Get the stream containing content returned by the server.
                Stream dataStream = response.GetResponseStream();

                // Open the stream using a StreamReader for easy access.
                using StreamReader reader = new StreamReader(dataStream);

                // Resets for a fresh game only after the save request succeeded.
                strt("0", "0", 1.5f, 1f);
                openpg = 1;
            }
            catch (Exception)
            {
                Toast.MakeText(Android.App.Application.Context, "There is no Internet Connection!", ToastLength.Long).Show();
            }
        }
    

    
        }

}
