/*
 * Plays the game through Program's typed commands and checks what the screen text,
 * Engine.sceneName and GlobalStorage money show afterwards. Every test rebuilds its scene with
 * Program.Start, and several first fix the random sequence with Random.InitState so the same
 * people appear. Pay buys at the dealer from set money, WaitForPerson plays tenths of a second
 * until a person copy exists, and MovePlayer drops the player on a zone or off to the side and
 * plays three frames.
 */
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

// The stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void IntroStartsANewGameAndLoadsTrinketAfter13SecondsOrOnSkip()
    {
        Program.Start("Intro");
        // 12.9 s plays 774 frames, just short of the 13 s switch; 0.2 s more passes it.
        Assert.Contains("scene Intro", Program.Run("wait 12.9"));
        Assert.Equal((250, 3000), (GlobalStorage.Cash, GlobalStorage.Debt));
        Assert.Contains("scene Trinket", Program.Run("wait 0.2"));
        Program.Start("Intro");
        Assert.Contains("scene Trinket", Program.Run("click skipButton"));
    }

    [Fact]
    public void PayingTheDealerLeadsToTheNextDayVictoryOrDefeat()
    {
        // From 250 against 3000, Min pays 200 and Max all 250; 3000 cash clears the debt for
        // Victory; from 199, Min leaves cash -1 and Max debt 2801, both Defeat.
        Assert.Equal(("Maingame", 50, 2800), Pay(250, 3000, "Min"));
        Assert.Equal(("Maingame", 0, 2750), Pay(250, 3000, "Max"));
        Assert.Equal(("Victory", 0, 0), Pay(3000, 3000, "Max"));
        Assert.Equal(("Defeat", -1, 2800), Pay(199, 3000, "Min"));
        Assert.Equal(("Defeat", 0, 2801), Pay(199, 3000, "Max"));
    }

    [Fact]
    public void TheDayCountsDownWhilePeopleWalkFromSpawnerToSpawnerAndEndsAfter40Seconds()
    {
        Random.InitState(1);
        Program.Start("Maingame");
        Assert.Contains("textDayEndsInTime: 38", MovePlayer(null) + Program.Run("wait 1.45"));
        GameObject person = WaitForPerson();
        float from = person.transform.position.y, direction = from > 0 ? -1 : 1;
        // A person starts at y 6.5, the top spawner, or -5.5, the bottom one, checked to one
        // decimal.
        Assert.Equal(0.5f - 6 * direction, from, 1);
        Assert.NotEqual(0, GameObject.Find("spawnerTop").transform.position.x);
        Program.Run("wait 1");
        Assert.InRange((GameObject.Find("watchZone").transform.position.y - from) * direction, 1.7f, 3);
        bool left = false, rich = false;
        while (Time.timeSinceLevelLoad < 39.5f)
        {
            Assert.Equal("Maingame", Engine.sceneName);
            // Each only needs to come true once: the first person leaving the scene, and any
            // screen showing the rich sprite.
            left |= !Engine.objects.Contains(person);
            rich |= Program.Run("wait 0.5").Contains(" rich at ");
        }
        Assert.True(left && rich && person.transform.position.y * direction > 5);
        Assert.Contains("scene Trinket", Program.Run("wait 1"));
    }

    [Fact]
    public void ThePlayerWalksToThePointerWhileFire1IsHeldAndThenStops()
    {
        Random.InitState(2);
        Program.Start("Maingame");
        // Pixel 340, 300 maps to one unit left of the camera, at 60 pixels a unit, which is where
        // the player ends up.
        Program.Run("mouse 340 300");
        Program.Run("down");
        Assert.Contains("rightFoot blank at -0.48, 0.20 animated", Program.Run("wait 0.15"));
        Program.Run("up");
        string screen = Program.Run("wait 0.4");
        Assert.Contains("sprite Player blank at -1.00, 0.00", screen);
        Assert.DoesNotContain("animated", screen);
    }

    [Fact]
    public void ThePlayerAtAPersonsBackTakesAllItsCashOnce()
    {
        Random.InitState(3);
        Program.Start("Maingame");
        // Zeroed after the scene is built, Cash then equals what was stolen.
        GlobalStorage.Cash = 0;
        WaitForPerson();
        string screen = MovePlayer("stealZone");
        Assert.Contains("text stoleMoneyAmount: Stole $" + GlobalStorage.Cash + "\n", screen);
        Assert.Contains("sound stealZone", screen);
        MovePlayer(null);
        Assert.DoesNotContain("sound", MovePlayer("stealZone"));
    }

    [Fact]
    public void APickPocketWithinATenthOfASecondOfBeingSeenLoadsPolice()
    {
        Random.InitState(3);
        Program.Start("Maingame");
        WaitForPerson();
        // The theft comes three frames, 0.05 s, after leaving the watch zone, so Police loads;
        // with 0.1 s more in between it goes through.
        MovePlayer("watchZone");
        MovePlayer(null);
        Assert.Contains("scene Police", MovePlayer("stealZone"));
        Program.Start("Maingame");
        WaitForPerson();
        MovePlayer("watchZone");
        MovePlayer(null);
        Program.Run("wait 0.1");
        Assert.Contains("Stole $", MovePlayer("stealZone"));
    }

    [Fact]
    public void TheBribePaysHalfTheCashAndLoadsTrinket()
    {
        GlobalStorage.Cash = 101;
        Program.Start("Police");
        Assert.Contains("scene Trinket", Program.Run("click payBribesButton"));
        Assert.Equal(51, GlobalStorage.Cash);
    }

    [Fact]
    public void DefeatRestartsANewGameAndVictoryShowsTheFinalMoney()
    {
        Program.Start("Defeat");
        Assert.Contains("scene Intro\ntext textDebtAmount: $3000\ntext textCashAmount: $250", Program.Run("click restartButton"));
        GlobalStorage.Debt = -20;
        Assert.Contains("text textDebtAmount: $-20\ntext textCashAmount: $250", Program.Start("Victory"));
    }

    [Fact]
    public void EveryScreenShowsTheDebtCashAndDownpaymentEachFrame()
    {
        foreach (string scene in new[] { "Intro", "Trinket", "Maingame", "Police", "Defeat", "Victory" })
        {
            Program.Start(scene);
            GlobalStorage.Cash = 7;
            // Cash set after the scene is built shows after one frame, so the texts are refreshed
            // every frame.
            Assert.Contains("text textDebtAmount: $3000\ntext textCashAmount: $7\ntext textDownpaymentAmount: $200", Program.Run("wait 0"));
        }
    }

    [Fact]
    public void TheSpriteFollowsThePointerOnlyWhileHeldOnIt()
    {
        Program.Start("dragAndDropTest");
        Program.Run("mouse 400 300");
        Program.Run("down");
        // 415 is 0.25 right of centre; 460 is 1.0, beyond the half-unit reach of the unit sprite
        // centred at 0.25, so the drag stops.
        Assert.Contains("sprite blank at 0.25, 0.00", Program.Run("mouse 415 300"));
        Assert.Contains("sprite blank at 0.25, 0.00", Program.Run("mouse 460 300"));
        Program.Run("up");
        Assert.Contains("sprite blank at 0.25, 0.00", Program.Run("mouse 420 300"));
    }

    private static (string, int, int) Pay(int cash, int debt, string button)
    {
        GlobalStorage.Cash = cash;
        GlobalStorage.Debt = debt;
        Program.Start("Trinket");
        Program.Run("click payTrinket" + button + "Button");
        return (Engine.sceneName, GlobalStorage.Cash, GlobalStorage.Debt);
    }

    private static GameObject WaitForPerson()
    {
        GameObject person;
        while ((person = GameObject.Find("person(Clone)")) == null)
        {
            Program.Run("wait 0.1");
        }
        return person;
    }

    private static string MovePlayer(string zone)
    {
        // Setting world position drops the player on the zone's centre, or off to x 6, and three
        // frames let the triggers fire.
        GameObject.Find("Player").transform.position = zone == null ? new Vector3(6, 0, 0) : GameObject.Find(zone).transform.position;
        return Program.Run("wait 0.05");
    }
}
