/*
 * Drives the MainMenu scene through the test engine and checks what a player would see and hear.
 * Each test calls Load first, so saved preferences, held axes and the quit flag start cleared. It
 * then advances simulated time with Step or Run and asserts on GUI labels, focus, object
 * positions, the clap sound, the quit flag and the current scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ShowsTheStoredBestScoreOrCreatesItAtZero()
    {
        Load("MainMenu");
        // With the prefs file deleted by Load, one step is enough for the label to show "0" and
        // for the key to exist afterwards.
        Engine.Step();
        Assert.Equal(new[] { "0" }, GUI.labels);
        Assert.True(PlayerPrefs.HasKey("Score"));

        PlayerPrefs.SetInt("Score", 4250);
        // Engine.Load is called instead of Load, because Load deletes the prefs file and would
        // erase the stored 4250.
        Engine.Load("MainMenu");
        Engine.Step();
        Assert.Equal(new[] { "4250" }, GUI.labels);
    }

    [Fact]
    public void TitleAndLogoSlideInAndBubblesRiseUntilDestroyed()
    {
        Load("MainMenu");
        Engine.Step();
        Assert.InRange(Position("Bulle(Clone)").y, -10f, -8f);
        // After 12 simulated seconds, the title and logo have come to rest inside the ranges
        // checked below.
        Engine.Run(12f);

        Assert.InRange(Position("Titre").x, 0.2f, 0.32f);
        Assert.InRange(Position("Titre").y, 2.8f, 2.92f);
        Assert.InRange(Position("Logo").y, -1.4f, -1.36f);
        GameObject[] bubbles = Engine.objects.Where(o => o.name == "Bulle(Clone)").ToArray();
        // The count is a range because bubbles keep appearing and being destroyed while time runs.
        Assert.InRange(bubbles.Length, 6, 11);
        Assert.All(bubbles, b => Assert.InRange(b.transform.position.y, -10f, 7.04f));
        Assert.Contains(bubbles, b => b.transform.position.y > 0f);
    }

    [Fact]
    public void VerticalMovesTheFocusOneStepPerMoveRateAndWraps()
    {
        Load("MainMenu");
        Engine.Run(0.1f);
        Assert.Equal("Play", GUI.focused);

        Input.axes["Vertical"] = -1f;
        Engine.Step();
        // The first step with the axis held moves the focus at once.
        Assert.Equal("Quit", GUI.focused);
        Engine.Run(0.3f);
        Assert.Equal("Quit", GUI.focused);
        Engine.Run(0.15f);
        // The axis stays held: nothing changes by 0.3 s, and by 0.45 s a second move wraps from
        // Quit back to Play.
        Assert.Equal("Play", GUI.focused);

        Input.axes["Vertical"] = 1f;
        Engine.Run(0.45f);
        Assert.Equal("Quit", GUI.focused);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PlayClapsClosesTheMenuAndLoadsTheMatch(bool click)
    {
        Load("MainMenu");
        Engine.Run(1f);
        Vector3 titre = Position("Titre"), logo = Position("Logo");
        if (click)
        {
            GUI.clicked = "Play";
        }
        else
        {
            Input.keys.Add("joystick button 0");
        }
        Engine.Run(0.4f);

        Assert.True(GameObject.Find("MainMenu").GetComponent<AudioSource>().isPlaying);
        // At 0.4 s the title has moved up more than 3 and the logo down more than 5, but the scene
        // has not switched yet.
        Assert.True(Position("Titre").y > titre.y + 3f && Position("Logo").y < logo.y - 5f);
        Assert.Equal("MainMenu", Engine.scene);
        Engine.Run(0.15f);
        Assert.Equal("GameScene", Engine.scene);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void QuitClapsAndQuits(bool click)
    {
        Load("MainMenu");
        Engine.Run(0.1f);
        if (click)
        {
            GUI.clicked = "Quit";
        }
        else
        {
            Input.axes["Vertical"] = -1f;
            // This step moves the focus to Quit, so button 0 activates Quit rather than Play.
            Engine.Step();
            Input.keys.Add("joystick button 0");
        }
        AudioSource clap = GameObject.Find("MainMenu").GetComponent<AudioSource>();
        // Setting the click or the key does nothing by itself; it is handled on the next Step.
        Assert.False(clap.isPlaying || Application.hasQuit);
        Engine.Step();

        Assert.True(clap.isPlaying);
        Assert.True(Application.hasQuit);
        Assert.Equal("MainMenu", Engine.scene);
    }
}
