// Plays Unity's part for the game's scripts: one frame of 0.1 s at the start and one for each line of input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each call makes a new GameObject, so every component made this way sits alone on its own
    /// object.
    /// </summary>
    static T make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public static void Main()
    {
        playerctrl.startgame = false; // statics start afresh with each play, as in Unity
        var game = make<gamectrl>();
        var panel = make<nangcapctrl>();
        panel.gamectrl = game;
        panel.sawarictrl = make<sawarictrl>();
        // Reflection gives every public Text field of the panel its own Text, so the reads of
        // textlv, textchiso and textneedcoin below never meet null.
        foreach (var field in typeof(nangcapctrl).GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(panel, make<Text>());
        panel.butup = Enumerable.Range(0, 5).Select(i => make<Button>()).ToArray();
        panel.textbutnangcap = Enumerable.Range(0, 5).Select(i => make<Text>()).ToArray();
        for (int i = 0; i < 5; i++) panel.textbutnangcap[i].text = "up" + (i + 1);

        var player = new GameObject();
        player.AddComponent<Animator>();
        var runner = player.AddComponent<playerctrl>();
        runner.rg = player.AddComponent<Rigidbody2D>();
        runner.groundcheck = player.transform; // the player's position is its feet
        runner.groundceckradius = 0.1f;
        runner.groundlayer = 1 << 3;
        runner.traitim = new[] { new GameObject(), new GameObject(), new GameObject() };
        runner.boxcoli = new[] { new GameObject(), new GameObject() };
        runner.boxcoli[0].SetActive(false);
        runner.text = new GameObject();
        runner.text.SetActive(false);
        runner.textreset = make<Text>();
        runner.textdemnguopc = make<Text>();
        runner.khoijump = make<Animator>();
        runner.khoiup = make<Animator>();
        runner.khoisau = make<Animator>();
        var ground = new GameObject { layer = 3 };
        ground.transform.position = new Vector3(0, -0.5f);
        // This box is 100 wide and 1 tall, centred on y -0.5, so its top is at y 0; a player
        // resting on it shows height 0.00 and its feet touch it.
        ground.AddComponent<Collider2D>().size = new Vector2(100, 1);

        // Messages reach the scripts in this order, so the game loads its save before the panel
        // and the runner start.
        MonoBehaviour[] scripts = { game, panel, runner };
        foreach (var script in scripts) script.SendMessage("Start");
        Time.deltaTime = 0.1f;
        // The first pass uses an empty line, so one frame comes before any input and one more
        // follows for each line: two lines give three frames.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            // A key counts as pressed only in the frame of the line that names it.
            Input.keysDown.Clear();
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var edit = word.Split('=');
                // A word name=value sets that float field on every script that has it, as coin=500
                // does on the game; scripts without that field skip it.
                if (edit.Length == 2)
                    foreach (var script in scripts) script.GetType().GetField(edit[0])?.SetValue(script, float.Parse(edit[1]));
                else if (Enum.TryParse(word, out KeyCode key)) Input.keysDown.Add(key);
                else if (word == "start") runner.startminigame();
                else if (word.StartsWith("up") && panel.butup[word[2] - '1'].interactable) panel.SendMessage(word);
            }
            foreach (var script in scripts) script.SendMessage("Update");
            Physics2D.Simulate(Time.deltaTime);

            string text(string name) => ((Text)typeof(nangcapctrl).GetField(name).GetValue(panel)).text;
            Console.WriteLine($"coin {game.coin} | maxtheluc {game.maxtheluc} | ngu {panel.textngu.text}");
            for (int i = 0; i < 5; i++)
                Console.WriteLine($"up{i + 1}: {text("textlv" + (i + 1))} | {text("textchiso" + (i + 1))} | {text("textneedcoin" + (i + 1))}"
                    + $" | {(panel.butup[i].interactable ? "on" : "off")} | {panel.textbutnangcap[i].text}");
            if (runner.text.activeSelf) Console.WriteLine("countdown " + runner.textdemnguopc.text);
            // The closing newline leaves a blank line after each frame, and the tests split the
            // output there.
            Console.WriteLine($"hearts {string.Concat(runner.traitim.Select(h => h.activeSelf ? "♥" : "."))} | {runner.textreset.text}"
                + $" | run {runner.anm.GetBool("run")} jump {runner.anm.GetBool("jump")} cui {runner.anm.GetBool("cui")}"
                + $" | boxcoli {runner.boxcoli[0].activeSelf} {runner.boxcoli[1].activeSelf} | khoiup {runner.khoiup.GetBool("run")}"
                + $" khoijump {runner.khoijump.GetBool("run")} phun {runner.khoisau.GetBool("phun")} | startgame {playerctrl.startgame}"
                + $" | height {player.transform.position.y:0.00} | gravityScale {runner.rg.gravityScale}\n");
        }
        // The loop ends when input ends, and the quit message then makes the game write its save.
        foreach (var script in scripts) script.SendMessage("OnApplicationQuit");
    }
}
