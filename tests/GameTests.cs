/*
 * Drives the game through Program.Press and Engine.Frame, then checks the scene state and the
 * console output, which is captured in a StringWriter. The constructor redirects Console output
 * and reopens scene 0, so each test starts from a newly built scene. Play presses one key, then
 * runs enough 0.02-second frames to cover the given seconds.
 */
using Xunit;

public class GameTests
{
    readonly StringWriter screen = new();
    static GameController Game => GameController.inst;
    static List<GameObject> Barriers => Engine.scene.FindAll(g => g.tag == "Barrier");
    /// <summary>
    /// Splitting on the text gives one more piece than it has occurrences, so "a0001b0001" split on
    /// "0001" gives 3 pieces, a count of 2.
    /// </summary>
    int Said(string text) => screen.ToString().Split(text).Length - 1;

    public GameTests()
    {
        Console.SetOut(screen);
        Program.Open();
    }

    static void Play(float seconds, char key = 's')
    {
        Program.Press(key);
        // Play(0) runs no frame, so the key stays in Input.keys until the next Play's first frame
        // clears it.
        for (var t = 0f; t < seconds; t += Engine.frame) Engine.Frame();
    }

    [Fact]
    public void Start()
    {
        Play(.5f, ' ');
        Play(0);
        Assert.True(Said("s: start") == 1 && Said("sound") == 0 && Game.eg.enabled);
    }

    [Fact]
    public void Jump()
    {
        Play(.1f);
        foreach (var wait in new[] { .4f, 1, .1f }) Play(wait, ' ');
        Assert.Equal(2, Said("sound: jump"));
    }

    [Fact]
    public void Spawning()
    {
        Play(.9f);
        Assert.Empty(Barriers);
        Play(2.2f);
        Assert.Equal(2, Barriers.Count);
    }

    [Fact]
    public void Scoring()
    {
        Play(2.5f);
        Play(1.8f, ' ');
        Assert.True(Said("0001") == 2 && Said("hit") == 0 && Barriers.Count == 1);
    }

    [Fact]
    public void End()
    {
        Play(3.5f);
        Assert.True(Game.end.activeInHierarchy && Said("hit") == 1 && Said("fail") == 1 && Game.player.transform.position.x < -4);
    }

    [Fact]
    public void Best()
    {
        PlayerPrefs.SetInt("Best", 1);
        Game.player.score = 1;
        Game.GameEnd();
        Game.player.score = 2;
        Game.GameEnd();
        Assert.True(Said("RECORD") == 1 && Said("HISCORE:0002") == 1);
    }

    [Fact]
    public void Restart()
    {
        Play(3.5f);
        Play(0, 'r');
        Assert.Equal(2, Said("s: start"));
    }

    [Fact]
    public void Blog()
    {
        Play(0, 'w');
        Assert.Equal(1, Said("weibo.com"));
    }

    [Fact]
    public void Animation_speed()
    {
        var animator = Game.player.gameObject.components.OfType<Animator>().Single();
        animator.speed = 0;
        Play(.02f);
        Assert.Equal(1, animator.speed);
    }
}
