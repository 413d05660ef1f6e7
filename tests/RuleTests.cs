/*
 * Checks the game's scoring, diving, wave, high-score, control-layout and platform rules by
 * driving a freshly built scene through the SceneTest helpers. Each test first calls Start to
 * build the scene at a chosen platform and wave, because the other helpers search that scene. It
 * then sends commands through Run or Shoot, sets static menu fields directly to force a state such
 * as a last life, and reads the returned status string, tagged objects or menu fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches the game's features rest on.
public class RuleTests : SceneTest
{
    [Theory]
    [InlineData(4996, 4, 2.5f)]
    [InlineData(9996, 4, 2.1f)]
    [InlineData(14996, 3, 0f)]
    public void ExtraLifeAtFiveAndTenThousandOnly(int score, int lives, float spareShipX)
    {
        Start();
        Run("startGame", "wait 2.1");
        menu.score = score;
        // Each alien hit adds 5, so 4996 becomes 5001 and 9996 becomes 10001, and both rows expect
        // 4 lives from the starting 3; 14996 becomes 15001 and keeps 3.
        Assert.Contains($"lives={lives} score={score + 5} ", Shoot(Tagged("alien")[0]));
        // A spare-ship marker at the given x must exist exactly when the row expects one; an x of
        // 0 means none is expected.
        Assert.Equal(spareShipX != 0f, Tagged("littleShip").Any(s => s.transform.position.x == spareShipX));
    }

    [Fact]
    public void DivingAlienGivesSeventyMoreOnEveryHit()
    {
        Start();
        Run("startGame", "wait 2.1");
        var target = Tagged("alien")[0];
        target.GetComponent<alien>().startDive();
        // A diving alien gives 75 = 5 + 70 on the first hit, and the second hit adds another 75,
        // reaching 150.
        Assert.Contains("score=75 ", Shoot(target));
        Assert.Contains("score=150 ", Shoot(target));
        Shoot(target);
        // The third hit may land on any of four totals, each being 150 plus a bonus of 35, 250,
        // 500 or 750 plus 70, so the test accepts all four.
        Assert.Contains(menu.score, new[] { 150 + 35 + 70, 150 + 250 + 70, 150 + 500 + 70, 150 + 750 + 70 });
    }

    [Fact]
    public void ShootingAnAlienShotGivesOnePoint()
    {
        Start(wave: 0);
        var enemyShot = AlienShotAt(new Vector3(3f, 0f, 5f));
        Assert.Contains("score=1 ", Shoot(enemyShot));
        // Unity's overloaded == reports a destroyed object as null, so this checks that the hit
        // removed the shot.
        Assert.True(enemyShot == null);
    }

    [Fact]
    public void StartDiveIgnoresDeadAndDivingAliens()
    {
        Start(wave: 0);
        var dead = Tagged("alien")[0].GetComponent<alien>();
        dead.live = false;
        dead.startDive();
        Assert.False(dead.dive);
        var diver = Tagged("alien")[1].GetComponent<alien>();
        diver.startDive();
        // rot is changed by hand so that a second startDive which restarted the dive would
        // overwrite the 5.
        diver.rot = 5f;
        diver.startDive();
        Assert.Equal(5f, diver.rot);
    }

    [Theory]
    [InlineData(1, 2f, 2f, 2f)]
    [InlineData(2, 2f, -2f, 2f)]
    [InlineData(3, -2f, 2f, -2f)]
    [InlineData(4, 2.2f, -2.2f, -2.2f)]
    [InlineData(5, 2f, -2.2f, 2.5f)]
    public void RowDirectionsFollowTheWave(int wave, float front, float middle, float back)
    {
        Start(wave: wave);
        // For wave 4, the speed is 0.055 + 4/100 = 0.095, so front-row aliens expect 2.2 × 0.095 =
        // 0.209.
        float speed = 0.055f + wave / 100f;
        var rows = new[] { front, middle, back };
        for (int row = 0; row < 3; row++)
            Assert.All(Tagged("alien").Where(a => a.name == $"alien{row}(Clone)"),
                a => Assert.Equal(rows[row] * speed, a.GetComponent<alien>().xSpeed, 5));
    }

    [Theory]
    [InlineData(1, 10.5f, 14.5f)]
    [InlineData(50, 30f, 30f)]
    public void AlienShotsFallFasterByWaveUpToThirtyAndVanish(int wave, float slowest, float fastest)
    {
        Start(wave: 0);
        menu.waveNum = wave;
        var enemyShot = AlienShotAt(new Vector3(3f, 0f, 10f));
        Run("wait 0.2");
        // Fall speed is the distance dropped from z = 10 over 0.2 s, allowed 0.01 of slack; wave
        // 50 expects exactly 30.
        Assert.InRange((10f - enemyShot.transform.position.z) / 0.2f, slowest - 0.01f, fastest + 0.01f);
        Run("wait 1.5");
        Assert.True(enemyShot == null);
    }

    [Theory]
    [InlineData(1650, true)]
    [InlineData(1649, false)]
    public void HighScoreIsKeptOnATie(int score, bool kept)
    {
        Start();
        Run("startGame", "wait 2.1");
        menu.score = score;
        menu.lives = 1;
        // The shot lands on a ship that has one life left, so the next step ends the game.
        AlienShotAt(Ship.transform.position);
        // 1650 is shown and saved but 1649 is not, so a score equal to 1650 counts.
        Assert.Equal(kept, Run("wait 0.1").Contains("highScoreValue=\"High Score 1650\""));
        Assert.Equal(kept ? 1650 : 0, PlayerPrefs.GetInt("high", 0));
    }

    [Fact]
    public void DivingAlienOnTheLastLifeEndsTheGame()
    {
        Start();
        Run("startGame", "wait 2.1");
        menu.lives = 1;
        var diver = Tagged("alien")[0].GetComponent<alien>();
        diver.startDive();
        // The timer and position are set by hand so that the next 0.1 s step brings the diver onto
        // the ship.
        diver.bendTimer = -1;
        diver.x = 0f;
        diver.z = 0.3f;
        Assert.Contains("gameState=0 wave=1 lives=0", Run("wait 0.1"));
        Assert.Equal(1, menu.aliensKilled);
        Assert.Equal(-30f, Ship.transform.position.x);
    }

    [Theory]
    [InlineData("tiltControls", false, 0f)]
    [InlineData("leftControls", true, 0.1f)]
    [InlineData("rightControls", true, 0.75f)]
    public void ControlModeLaysOutTheButtons(string choice, bool shown, float fireLeftEdge)
    {
        Start();
        Run("settingsOn", choice, "settingsOff");
        var game = Controller.GetComponent<menu>();
        Assert.Equal(shown, game.leftButton.enabled && game.rightButton.enabled && game.fireButton.enabled);
        Assert.Equal(fireLeftEdge, game.fireButton.rectTransform.anchorMin.x);
    }

    [Theory]
    [InlineData(0, "leftControls", "rightDown", "fire")]
    [InlineData(2, "tiltControls", "hold RightArrow", "hold Space")]
    public void ButtonsAndKeysMoveAndFire(int platform, string choice, string moveRight, string fire)
    {
        Start(platform);
        // Both rows tilt -1 before moving right, yet the ship must still end past x = 1.
        Run(choice, "startGame", "wait 1.1", "tilt -1", moveRight, fire, "wait 0.3");
        Assert.True(Ship.transform.position.x > 1f);
        Assert.Contains(Tagged("shot"), s => s.GetComponent<myShot>().shotSpeed == 45f);
    }

    [Theory]
    [InlineData(3, "https://www.amazon.com/gp/mas/dl/android?p=com.bralavex.reboundInvaders&showAll=1")]
    [InlineData(5, "http://itunes.com/bralavex")]
    [InlineData(8, "http://www.samsungapps.com/appquery/sellerProductList.as?SellerID=SELLER_ID")]
    public void MoreGamesOpensThePlatformsStore(int platform, string page)
    {
        Start(platform);
        Run("moreGames");
        // Carriage returns are stripped so the final line compares the same whatever the line
        // endings.
        Assert.EndsWith(page + "\n", output.ToString().Replace("\r", ""));
    }

    [Theory]
    [InlineData(3, 1)]
    [InlineData(5, 0)]
    public void InterstitialOnAndroidOnlyAndReloadedTwentySecondsAfterClosing(int platform, int shown)
    {
        Start(platform);
        Run("wait 10.1");
        for (int game = 0; game < 2; game++)
        {
            Run("startGame", "wait 2.1");
            menu.lives = 1;
            AlienShotAt(Ship.transform.position);
            Run("wait 2.5");
        }
        string said = output.ToString();
        // Counts output lines starting with "interstitial " across two games, which are played
        // after an initial 10.1 s wait.
        Assert.Equal(shown, said.Split('\n').Count(l => l.StartsWith("interstitial ")));
        Assert.Equal(shown == 1, said.StartsWith("banner "));
    }
}
