/*
 * Runs the game in a console loop. Main opens scene 0, then sleeps 20 ms between frames. Each pass
 * sends any pressed key to Press and advances the engine one frame, and the loop ends after the
 * frame in which q is pressed. Open registers Build as scene 0 and loads it, so the objects Build
 * creates make up the whole scene. Press gives the key to Input and, depending on which panel is
 * active, calls the end or menu handlers on GameController.inst.
 */
using UnityEngine.SceneManagement;

class Program
{
    public static void Open()
    {
        // The scene must be registered before loading, because LoadScene looks up index 0 in this
        // dictionary. The tests also call Open to get a newly built scene.
        SceneManager.scenes[0] = Build;
        SceneManager.LoadScene(0);
    }

    static void Main()
    {
        Open();
        for (var key = ' '; key != 'q'; Thread.Sleep(20))
        {
            if (Console.KeyAvailable) Press(key = Console.ReadKey(true).KeyChar);
            Engine.Frame();
        }
    }

    public static void Press(char key)
    {
        var game = GameController.inst;
        // The cast works for the space bar because its char code 32 equals KeyCode.Space. Letters
        // become unnamed KeyCode values.
        Input.keys.Add((KeyCode)key);
        if (key == 'r' && game.end.activeInHierarchy) game.OnEndBtn();
        if (!game.menu.activeInHierarchy) return;
        if (key == 's') game.OnStartBtn();
        if (key == 'w') game.OnWeiboBtn();
    }

    static void Build()
    {
        Console.WriteLine("s: start, w: blog, q: quit");
        var player = new PlayerController { enabled = false, rd = new(), aus = new(), jump = new() { name = "jump" }, collideSfxes = [new() { name = "hit" }] };
        var animator = new Animator();
        var animSpeed = new AnimSpeed();
        typeof(AnimSpeed).GetRuntimeFields().First(f => f.Name == "animator").SetValue(animSpeed, animator);
        new GameObject(new BoxCollider2D(), player.rd, player.aus, player, animator, animSpeed) { transform = { position = new(-3, 0) } };
        new GameObject(new BoxCollider2D { size = new(40, 1) }) { tag = "Ground", transform = { position = new(0, -1) } };
        var barrier = new GameObject(new BoxCollider2D(), new Barrier { time = 3, targetX = -10 }) { tag = "Barrier" };
        Engine.scene.Remove(barrier); // a prefab
        var eg = new EnemyGenerator
        {
            enabled = false, delay = 1, interval = 2, minInterval = 1.5f, maxInterval = 3, count = 9999,
            bornPoses = [new() { position = new(10, 0) }], enemies = { barrier },
        };
        new GameObject(eg, new GameController
        {
            menu = new(), hud = new() { activeInHierarchy = false }, end = new() { activeInHierarchy = false }, player = player, eg = eg,
            score = new(), finalScore = new(), bestScore = new(), bgm = new() { loop = true }, fail = new() { name = "fail" },
        });
    }
}
