/*
 * Plays GameScene through the stubbed engine frame by frame, steering the player with Input axes
 * and keys. It reads the game's state back from Animator parameters, SpriteRenderers, the song's
 * pitch, positions and the saved "Score". Timings are checked in frames of 1/60 s, so
 * Engine.Run(s) stands for Math.Round(s * 60) Steps. An axis stays set until the test itself
 * changes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    // Loads "GameScene" and runs it past the countdown: the bots are there and the player is in their zone.
    private static void StartMatch()
    {
        Load("GameScene");
        // 4.1 s is 246 frames, six past the 240 frames of the countdown.
        Engine.Run(4.1f);
    }

    // Which of Map's five patterns the points follow now, or -1.
    private static int CurrentPattern()
    {
        // The index follows this array's order. A pattern matches only if each of the 28 points,
        // named "0" to "27", has as its next point the name that getPoints() gives for it;
        // Array.FindIndex gives -1 when none does.
        patternAbstrait[] patterns = { new patternCarre(), new patternDiamant(), new patternPoisson(), new patternTriangle(), new patternZiguigui() };
        return Array.FindIndex(patterns, p => Enumerable.Range(0, 28).All(i =>
            GameObject.Find(i.ToString()).GetComponent<point>().getNextPoint().name == (string)p.getPoints()[i.ToString()]));
    }

    [Fact]
    public void TheBotsComeAfterTheFourSecondCountdown()
    {
        Load("GameScene");
        // 3.9 s is 234 frames, still inside the countdown; the 0.2 s below brings the total to
        // 246.
        Engine.Run(3.9f);
        Assert.Equal(new Vector3(-3.5f, 4f, 0f), Position("Player(Clone)"));
        Assert.True(Animator("Compteur(Clone)").GetBool("inPause"));
        Assert.Null(GameObject.Find("Crabes(Clone)"));

        Engine.Run(0.2f);
        Assert.Equal(new Vector3(-6f, 3f, 0f), Position("Crabes(Clone)"));
        Assert.False(Animator("Compteur(Clone)").GetBool("inPause"));
    }

    [Fact]
    public void LeavingTheZoneShowsItAndDropsTheMultiplier()
    {
        StartMatch();
        Engine.Run(2f);
        Assert.True(GameObject.Find("zoneCouleurOK").GetComponent<SpriteRenderer>().enabled);
        Assert.False(GameObject.Find("zoneCouleurNO").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Animator("Bulles").parameters.ContainsKey("state"));

        // At the 3.2 units a second that the movement test measures, 0.3 s carries the player
        // about 0.96 to the right, out of the zone.
        Input.axes["Horizontal"] = 1f;
        Engine.Run(0.3f);
        Assert.False(GameObject.Find("zoneCouleurOK").GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("zoneCouleurNO").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Animator("Multiplicateur").GetInteger("multiplier"));
    }

    [Theory]
    [InlineData(100)]
    [InlineData(1000000000)]
    public void OutsideALifeGoesEachSecondUntilTheMatchIsOver(int stored)
    {
        Load("GameScene");
        // The stored score is written before the match: 100 lies below what the match earns and
        // 1000000000 above it, one for each branch at the end.
        PlayerPrefs.SetInt("Score", stored);
        Engine.Run(4.1f);
        Input.axes["Horizontal"] = 1f;
        Engine.Run(0.3f);
        Input.axes["Horizontal"] = 0f;
        List<int> lives = new List<int>();
        for (int f = 0; f < 6 * 60; f++)
        {
            Engine.Step();
            int state = Animator("Bulles").GetInteger("state");
            // GetInteger gives 0 for a missing key, the same as the last life, so a state counts
            // only once Bulles has really been set.
            if (Animator("Bulles").parameters.ContainsKey("state") && !lives.Contains(state))
            {
                lives.Add(state);
                Assert.Equal(1, Animator("Indicateur").GetInteger("state"));
                Assert.Equal(0, Animator("Star").GetInteger("state"));
                Assert.Equal(1, Animator("Multiplicateur").GetInteger("multiplier"));
            }
        }
        Assert.Equal(new[] { 4, 3, 2, 1, 0 }, lives);

        // Once the lives are gone the player no longer answers the axis: half a second at
        // Horizontal 1 leaves it where it was.
        Vector3 over = Position("Player(Clone)");
        Input.axes["Horizontal"] = 1f;
        Engine.Run(0.5f);
        Assert.Equal(over, Position("Player(Clone)"));
        // A higher stored score stays as it was; a low one is replaced by what this match earned.
        if (stored > 4000)
        {
            Assert.Equal(stored, PlayerPrefs.GetInt("Score"));
        }
        else
        {
            // About 5.3 s of points at 10 a frame.
            Assert.InRange(PlayerPrefs.GetInt("Score"), 3000, 3400);
        }
    }

    [Fact]
    public void TiersRaiseTheStarChangeThePatternAndLeadToFuryUntilALifeIsLost()
    {
        StartMatch();
        int star = 0, pattern = CurrentPattern(), lastFrame = 0;
        // Runs until ten star changes, capped at 52 s (3120 frames); ten tiers of about 5 s fit
        // within that.
        for (int f = 1; star < 10 && f < 52 * 60; f++)
        {
            Engine.Step();
            if (Animator("Star").GetInteger("state") != star)
            {
                Assert.Equal(++star, Animator("Star").GetInteger("state"));
                // Gaps are counted from the end of StartMatch, so the first may be shorter; later
                // ones lie within 300 to 301 frames, one tier every 5 s.
                Assert.InRange(f - lastFrame, star == 1 ? 290 : 300, 301);
                // The pattern changes on even tiers only: tier 2 changes it, tier 3 keeps it.
                Assert.Equal(star % 2 == 0, CurrentPattern() != pattern);
                pattern = CurrentPattern();
                lastFrame = f;
            }
        }
        Assert.Equal(10, star);
        Assert.Equal(1.3f, GameObject.Find("sceneSong").GetComponent<AudioSource>().pitch);
        Assert.Equal(8, Animator("Multiplicateur").GetInteger("multiplier"));
        Assert.True(Animator("Multiplicateur").GetBool("fury_mode"));
        Assert.Equal(4, Animator("Indicateur").GetInteger("state"));

        Input.axes["Horizontal"] = 1f;
        // 1.5 s outside the zone costs the first life (Bulles at 4) and undoes the song's pitch,
        // the multiplier and fury mode.
        Engine.Run(1.5f);
        Assert.Equal(4, Animator("Bulles").GetInteger("state"));
        Assert.Equal(1f, GameObject.Find("sceneSong").GetComponent<AudioSource>().pitch);
        Assert.Equal(1, Animator("Multiplicateur").GetInteger("multiplier"));
        Assert.False(Animator("Multiplicateur").GetBool("fury_mode"));
    }

    [Fact]
    public void KeysSetThePlayerBehaviorForThreeSeconds()
    {
        StartMatch();
        Input.keys.Add("space");
        // A key is seen by one frame only, since Step clears Input.keys after OnGUI.
        Engine.Step();
        Assert.Equal(1, Animator("Player(Clone)").GetInteger("behavior"));

        Input.keys.Add("left shift");
        Engine.Step();
        Assert.Equal(2, Animator("Player(Clone)").GetInteger("behavior"));
        // The 177 frames (2.95 s) after the shift frame keep behaviour 2; 6 frames (0.1 s) more
        // pass 3 s and it drops to 0.
        Engine.Run(2.95f);
        Assert.Equal(2, Animator("Player(Clone)").GetInteger("behavior"));
        Engine.Run(0.1f);
        Assert.Equal(0, Animator("Player(Clone)").GetInteger("behavior"));
    }

    [Fact]
    public void BotsTakeOneBehaviorTogetherEveryTwoToFiveSeconds()
    {
        StartMatch();
        // Only the clone's three bots carry the tag here, because the prefab's children were taken
        // out of Engine.objects.
        Animator[] bots = GameObject.FindGameObjectsWithTag("Bot").Select(b => b.GetComponent<Animator>()).ToArray();
        List<float> starts = new List<float>();
        float since = -1f;
        for (int f = 0; f < 16 * 60; f++)
        {
            Engine.Step();
            int behavior = bots[0].GetInteger("behavior");
            Assert.All(bots, b => Assert.Equal(behavior, b.GetInteger("behavior")));
            if (behavior != 0 && since < 0f)
            {
                Assert.InRange(behavior, 1, 2);
                starts.Add(since = Time.time);
            }
            else if (behavior == 0 && since >= 0f)
            {
                // Time.time moves in steps of 1/60, so a behaviour lasting 0.39 to 0.43 s means 24
                // or 25 frames.
                Assert.InRange(Time.time - since, 0.39f, 0.43f);
                since = -1f;
            }
        }
        Assert.True(starts.Count >= 3);
        for (int i = 1; i < starts.Count; i++)
        {
            Assert.InRange(starts[i] - starts[i - 1], 1.99f, 5.02f);
        }

        // The controller was told: it takes no player behaviour any more.
        Input.keys.Add("space");
        Engine.Step();
        Assert.Equal(0, Animator("Player(Clone)").GetInteger("behavior"));
    }

    [Fact]
    public void ThePlayerMovesAlongTheAxesAndTheLowestCharacterIsDrawnOnTop()
    {
        StartMatch();
        Vector3 start = Position("Player(Clone)");
        Input.axes["Horizontal"] = 1f;
        Engine.Run(0.5f);
        Input.axes["Horizontal"] = 0f;
        Input.axes["Vertical"] = -1f;
        Engine.Run(1f);
        Input.axes["Vertical"] = 0f;
        Engine.Step();

        Vector3 end = Position("Player(Clone)");
        // Half a second at Horizontal 1 moves the player 1.6, and one second at Vertical -1 moves
        // it 3.2: that is 3.2 units a second on either axis.
        Assert.Equal(1.6f, end.x - start.x, 0.01f);
        Assert.Equal(-3.2f, end.y - start.y, 0.01f);
        GameObject[] characters = GameObject.FindGameObjectsWithTag("Bot").Append(GameObject.Find("Player(Clone)")).ToArray();
        Assert.Equal(3, GameObject.Find("Player(Clone)").GetComponent<SpriteRenderer>().sortingOrder);
        foreach (GameObject a in characters)
        {
            foreach (GameObject b in characters.Where(b => b.transform.position.y < a.transform.position.y))
            {
                Assert.True(a.GetComponent<SpriteRenderer>().sortingOrder < b.GetComponent<SpriteRenderer>().sortingOrder);
            }
        }
    }

    [Fact]
    public void MapStartsOnOneOfItsPatternsAndNextPatternAlwaysChangesIt()
    {
        Load("GameScene");
        // One Step sends every Start, Map's included, before the first pattern is read.
        Engine.Step();
        Map map = GameObject.Find("_GM").GetComponent<Map>();
        int pattern = CurrentPattern();
        for (int i = 0; i < 20; i++)
        {
            Assert.InRange(pattern, 0, 4);
            map.nextPattern();
            Assert.NotEqual(pattern, CurrentPattern());
            pattern = CurrentPattern();
        }
    }
}
