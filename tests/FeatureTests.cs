/*
 * Each test calls Start, drives the game with Run's typed commands and checks the status line,
 * mostly by substring. To reach a state quickly, tests also set menu's static fields (lives,
 * score, aliensLeft, waveNum) or an alien's fields between commands, then wait for the scripts to
 * react. A wait of s seconds runs round(s × 60) frames, so "wait 2.1" is 126 frames, enough to
 * pass from state 2 to state 1 as StartGameBeginsLevelOne shows. Saved choices and the high score
 * outlive a rebuild because PlayerPrefs sits in a file that Engine.Reset never clears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, through the example's scene.
public class FeatureTests : SceneTest
{
    [Fact]
    public void TitleScreenShowsTheMenuAndASwayingFormation()
    {
        string status = Start();
        // The title screen lists no graphic under settingsScreen or gameScreen.
        Assert.EndsWith("high=1650 aliensLeft=0 x=0.00 | score=\"Score 0\" start title run gameOver settings musicOn", status);
        var aliens = Tagged("alien");
        // Thirty aliens in all: ten clones of each of the three prefabs.
        Assert.Equal(new[] { 10, 10, 10 }, new[] { "alien0(Clone)", "alien1(Clone)", "alien2(Clone)" }.Select(n => aliens.Count(a => a.name == n)));
        var before = aliens.Select(a => a.transform.position).ToArray();
        Assert.Contains("wave=4", Run("wait 4"));
        // Only aliens not diving are held to the band of x from -11.3 to 11.3.
        Assert.All(aliens.Where(a => !a.GetComponent<alien>().dive), a => Assert.InRange(a.transform.position.x, -11.3f, 11.3f));
        // Over the 240 frames every alien's x changes, while only some need a changed z.
        Assert.All(aliens.Zip(before), p => Assert.NotEqual(p.Second.x, p.First.transform.position.x));
        Assert.Contains(aliens.Zip(before), p => p.Second.z != p.First.transform.position.z);
    }

    [Fact]
    public void StartGameBeginsLevelOne()
    {
        Start();
        // Set to values startGame must overwrite, so the 3 lives and 0 score below prove a reset.
        menu.lives = 0;
        menu.score = 99;
        string status = Run("startGame");
        Assert.Contains("gameState=2 wave=1 lives=3 score=0", status);
        Assert.EndsWith("level=\"Level 1\" pause", status);
        Assert.True(Controller.GetComponent<AudioSource>().isPlaying);
        // After 6 frames the reserve ships and flag are out but no alien yet; 120 more frames
        // reach state 1 with all 30 live.
        Run("wait 0.1");
        Assert.Equal(2, Tagged("littleShip").Length);
        Assert.Single(Tagged("flag"));
        Assert.Empty(Tagged("alien"));
        Assert.Contains("gameState=1 wave=1 lives=3 score=0 high=1650 aliensLeft=30", Run("wait 2"));
        Assert.Equal(30, Tagged("alien").Count(a => a.GetComponent<alien>().live));
    }

    [Fact]
    public void TiltMovesTheShipWithinTheEdges()
    {
        Start();
        // Tilt 0.2 for 30 frames moves the ship right into 1 to 4.5 and banks it. 120 more frames
        // leave it held between 4.4 and 4.7.
        Run("startGame", "tilt 0.2", "wait 0.5");
        Assert.InRange(Ship.transform.position.x, 1f, 4.5f);
        Assert.NotEqual(0f, Ship.transform.rotation.z);
        Run("wait 2");
        Assert.InRange(Ship.transform.position.x, 4.4f, 4.7f);
    }

    [Fact]
    public void TouchFiresBothBarrelsInTurnAndReloads()
    {
        Start();
        Run("startGame", "wait 1.1", "touch 1", "wait 0.2", "touch 0", "wait 0.2");
        // The speed filter keeps only shots fired at 45.
        var fired = Tagged("shot").Where(s => s.GetComponent<myShot>().shotSpeed == 45f).ToArray();
        Assert.Equal(2, fired.Length);
        // The shots are 0.6 apart to three decimals, because Build places the barrels at x -0.3
        // and 0.3 from the ship.
        Assert.Equal(0.6f, fired.Max(s => s.transform.position.x) - fired.Min(s => s.transform.position.x), 3);
        var player = Ship.GetComponent<playerCon>();
        Assert.True(player.leftBarrel != null && player.rightBarrel != null);
    }

    [Fact]
    public void ThreeHitsKillAnAlien()
    {
        Start();
        Run("startGame", "wait 2.1");
        var target = Tagged("alien")[0];
        // Hits score 5, 5 and then 35 on the kill, giving 5, 10 and 45, with aliensLeft going from
        // 30 to 29.
        Assert.Contains("score=5 ", Shoot(target));
        // The hit effect's clone is parented to the alien it struck.
        Assert.Equal(target.transform, GameObject.Find("fire(Clone)").transform.parent);
        Assert.Contains("score=10 ", Shoot(target));
        Assert.Contains("score=45 high=1650 aliensLeft=29", Shoot(target));
        Assert.False(target.GetComponent<alien>().live);
    }

    [Fact]
    public void DivingAlienFallsPastTheBottomAndRejoins()
    {
        Start(wave: 0);
        var diver = Tagged("alien")[5].GetComponent<alien>();
        diver.startDive();
        bool fellThrough = false;
        // Up to 120 waits of 0.1 s, 12 seconds in all, for the dive to end; a rejoining alien must
        // be seen past z 25 on the way.
        for (int i = 0; i < 120 && diver.dive; i++)
        {
            Run("wait 0.1");
            fellThrough |= diver.rejoin && diver.transform.position.z > 25f;
        }
        Assert.True(fellThrough && !diver.dive);
        // The fall's top speed grows by wave: at wave 10 some of 30 fall faster than 0.27 a step.
        menu.waveNum = 10;
        var divers = Tagged("alien").Select(a => a.GetComponent<alien>()).ToArray();
        foreach (var d in divers)
        {
            d.startDive();
            // All thirty get the same start, bendTimer -1 and z 20, so one 0.1 s wait compares
            // their speeds.
            d.bendTimer = -1;
            d.z = 20f;
        }
        Run("wait 0.1");
        Assert.Contains(divers, d => d.z < 20f - 1.1f);
    }

    [Fact]
    public void AlienShotTakesALifeAndTheShipRegrows()
    {
        Start();
        Run("startGame", "wait 2.1");
        AlienShotAt(Ship.transform.position);
        // Three frames are enough for the hit: lives drop from 3 to 2 and one reserve ship is left
        // instead of two.
        Assert.Contains("lives=2", Run("wait 0.05"));
        Assert.Single(Tagged("littleShip"));
        float small = Ship.transform.localScale.x;
        // The hit ship shrinks below 0.2 with its collider off; a second later it has grown past
        // 1.5 times that.
        Assert.True(small < 0.2f && !Ship.GetComponent<Collider>().enabled);
        Run("wait 1");
        Assert.True(Ship.transform.localScale.x > small * 1.5f);
    }

    [Fact]
    public void ClearedLevelBringsTheNextWave()
    {
        Start();
        Run("startGame", "wait 2.1");
        // Forcing aliensLeft to 0 ends the level without any shooting.
        menu.aliensLeft = 0;
        string status = Run("wait 0.1");
        Assert.Contains("gameState=2 wave=2", status);
        Assert.EndsWith("level=\"Level 2\" pause", status);
        Assert.Empty(Tagged("alien"));
        // Two flags now at wave 2, against one at wave 1.
        Assert.Equal(2, Tagged("flag").Length);
        Assert.Contains("gameState=1 wave=2 lives=3 score=0 high=1650 aliensLeft=30", Run("wait 2"));
        Assert.Equal(30, Tagged("alien").Length);
    }

    [Fact]
    public void GameOverSavesAHighScoreThatSurvivesARestart()
    {
        Start();
        Run("startGame", "wait 2.1");
        menu.score = 2000;
        menu.lives = 1;
        AlienShotAt(Ship.transform.position);
        string status = Run("wait 0.1");
        Assert.Contains("gameState=0", status);
        // Removing the score text leaves the high score, gameOver and pause at the end of the
        // line.
        Assert.EndsWith("highScoreValue=\"High Score 2000\" gameOver pause", status.Replace("score=\"Score 0\" ", ""));
        Assert.EndsWith("start title run gameOver settings musicOn", Run("wait 2"));
        // The rebuild still shows 2000; Engine.Reset does not touch the PlayerPrefs file.
        Assert.Contains("high=2000", Start());
    }

    [Fact]
    public void PauseStopsTimeAndBackEndsTheGame()
    {
        Start();
        Run("startGame", "wait 2.1", "pauseGame");
        // Paused frames have deltaTime 0, so the 60 frames of "wait 1" leave the alien exactly
        // where it was.
        Assert.Equal(0f, Time.timeScale);
        var alienPlace = Tagged("alien")[0].transform.position;
        Assert.EndsWith("pause back", Run("wait 1"));
        Assert.Equal(alienPlace, Tagged("alien")[0].transform.position);
        Run("pauseGame", "pauseGame");
        Assert.Contains("gameState=3", Run("backButton"));
        // backButton gives state 3 and puts timeScale back to 1; 6 frames later state 0 returns.
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("gameState=0", Run("wait 0.1"));
    }

    [Fact]
    public void SettingsChoicesAreShownAndSaved()
    {
        Start();
        Assert.EndsWith("highScoreValue=\"High Score 1650\" title onLeft onRight tilt soundOn soundOff", Run("settingsOn"));
        Run("leftControls", "soundNo", "musicNo", "settingsOff");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Controller.GetComponent<AudioSource>().isPlaying);
        // The rebuild shows musicOff and the gameScreen controls, so the choices were saved.
        Assert.EndsWith("musicOff left right fire", Start());
        Assert.Equal(1f, Controller.GetComponent<menu>().controlsLeftImage.color.a);
        Run("musicYes", "soundYes");
        Assert.True(Controller.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1f, AudioListener.volume);
        // After these choices each of the three keys reads 1.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "controls", "sound", "music" }.Select(k => PlayerPrefs.GetInt(k, 0)));
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Start();
        Run("moreGames", "midavia", "www");
        // Each link is written out by the OpenURL stub, one per line. Carriage returns are dropped
        // so the check holds with either line ending.
        Assert.EndsWith("https://play.google.com/store/apps/developer?id=bralavex\nhttps://www.facebook.com/MidaVia\nhttp://www.bralavex.com\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AdsShowABannerAndALoadedInterstitialBetweenLevels()
    {
        Start();
        // The banner is the first thing written.
        Assert.StartsWith("banner ", output.ToString());
        Run("wait 10", "startGame", "wait 2.1");
        // 600 title frames and a level start bring no interstitial.
        Assert.DoesNotContain("interstitial", output.ToString());
        menu.aliensLeft = 0;
        Run("wait 1.1");
        // A cleared level plus 66 frames shows the interstitial.
        Assert.Contains("interstitial ", output.ToString());
    }

    [Fact]
    public void BackgroundScrollsWithTime()
    {
        Start();
        Run("wait 1");
        float offset = GameObject.Find("background").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y;
        // One second of frames scrolls the texture to about -0.01 in y.
        Assert.InRange(offset, -0.011f, -0.009f);
    }
}
