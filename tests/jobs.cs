/*
 * Runs Program.Main as a whole on scripted console input and checks the frames it prints: the coin
 * line, the five upgrade rows and the player line. Some tests compare two runs outright to show
 * that an input changes nothing.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the console at once.
public class jobs
{
    // Runs the example on these lines and returns the lines it prints for each frame, the first frame's first.
    static string[][] run(string lines, string save = null)
    {
        // gamectrl reads and writes player.json here, so each run gets an empty folder unless a
        // test passes one to share.
        Application.persistentDataPath = save ?? Directory.CreateTempSubdirectory().FullName;
        var output = new StringWriter();
        Console.SetIn(new StringReader(lines));
        Console.SetOut(output);
        Program.Main();
        // Each frame is its coin line, five upgrade rows, an optional countdown line and, last,
        // the player line.
        return output.ToString().Split("\n\n", StringSplitOptions.RemoveEmptyEntries).Select(frame => frame.Split('\n')).ToArray();
    }

    static string player(string[] frame) => frame[^1];

    [Fact]
    public void panel_turns_on_the_buttons_that_coin_covers()
    {
        string buttons(string[] frame) => string.Join(" ", frame[1..6].Select(line => line.Split(" | ")[3]));
        // frames[0] comes before the edit, so every button is off; in frames[1], 500 coin covers
        // each cost of 500 but not up3's 501.
        var frames = run("coin=500 needcoin3=501");
        Assert.Equal("off off off off off", buttons(frames[0]));
        Assert.Equal("on on off on on", buttons(frames[1]));
    }

    [Fact]
    public void buying_spends_the_cost_and_raises_level_cost_and_stat()
    {
        // Five buys at 500 each take 3000 down to 500, below the new cost of 1000, so every button
        // ends off.
        var last = run("coin=3000\nup1\nup2\nup3\nup4\nup5")[^1];
        Assert.Equal(new[] { "coin 500 | maxtheluc 20 | ngu +10",
            "up1: lv.2 | 20 | 1000 | off | up1", "up2: lv.2 | +10/1 回 | 1000 | off | up2", "up3: lv.2 | +6/1 回 | 1000 | off | up3",
            "up4: lv.2 | +1/1 クリック | 1000 | off | up4", "up5: lv.2 | +2.9/1 クリック | 1000 | off | up5" }, last[..6]);
    }

    [Fact]
    public void a_click_on_a_button_that_is_off_changes_nothing()
    {
        // 499 is below every cost of 500, so clicks on the disabled buttons must give the same
        // three frames as an empty line.
        Assert.Equal(run("coin=499\n\n"), run("coin=499\nup1 up2 up3 up4 up5"));
    }

    [Fact]
    public void upgrades_2_and_5_show_max_at_their_caps()
    {
        var last = run("coin=5000 chiso2=100 chiso5=2\nup2 up5")[^1];
        Assert.Contains("up2: lv.1 | +100/1 回 | 500 | off | max", last);
        Assert.Contains("up5: lv.1 | +2/1 クリック | 500 | off | max", last);
    }

    [Fact]
    public void starting_counts_down_3_s_then_runs()
    {
        // The input gives frames 0 to 31; frame 1 holds start, and frame 31 comes 30 frames, or 3
        // s at 0.1 s each, later.
        var frames = run("start" + new string('\n', 31));
        Assert.StartsWith("hearts ♥♥♥ | リセット | run False", player(frames[0]));
        Assert.Equal(new[] { "countdown 3", "countdown 2", "countdown 0" }, new[] { frames[1][^2], frames[2][^2], frames[30][^2] });
        Assert.Contains("run False", player(frames[30]));
        Assert.DoesNotContain(frames[31], line => line.StartsWith("countdown"));
        Assert.Contains("run True jump True", player(frames[31]));
        Assert.Contains("phun True | startgame True", player(frames[31]));
    }

    [Fact]
    public void a_jump_rises_and_lands()
    {
        // Frame 1 holds the W press; frames 2 to 8 have no input, and by frame 8 the player is
        // back at height 0.
        var frames = run("W" + new string('\n', 8));
        Assert.EndsWith("height 0.20 | gravityScale 1", player(frames[1]));
        Assert.Contains("khoiup True khoijump False phun False | startgame False | height 0.31", player(frames[3]));
        Assert.Contains("khoiup False khoijump True phun False | startgame False | height 0.00", player(frames[^1]));
    }

    [Fact]
    public void W_in_the_air_does_not_jump()
    {
        Assert.Equal(run("W\n\n\n"), run("W\nW\nW\n"));
    }

    [Fact]
    public void S_crouches_on_the_ground_for_half_a_second_and_falls_fast_in_the_air()
    {
        // The crouch that starts in frame 1 still holds in frame 5 and is over by frame 7;
        // pressing S again in frames 2 and 3 changes nothing.
        var frames = run("S" + new string('\n', 7));
        Assert.Contains("cui True | boxcoli True False", player(frames[1]));
        Assert.Contains("cui True | boxcoli True False", player(frames[5]));
        Assert.Contains("cui False | boxcoli False True", player(frames[^1]));
        Assert.Equal(frames, run("S\nS\nS" + new string('\n', 5)));

        // Here S comes in frame 3, while the player is in the air after the jump in frame 1.
        frames = run("W\n\nS\n\n\n");
        Assert.EndsWith("gravityScale 6", player(frames[3]));
        Assert.EndsWith("height 0.00 | gravityScale 1", player(frames[^1]));
    }

    [Fact]
    public void hearts_and_reset_text_follow_lives()
    {
        // mang=2, 1 and 0 in frames 1 to 3 show two, one and no hearts, with 戻る at zero; start in
        // frame 4 brings all three back.
        var frames = run("mang=2\nmang=1\nmang=0\nstart");
        string[] shown = { "♥♥♥ | リセット", "♥♥. | リセット", "♥.. | リセット", "... | 戻る", "♥♥♥ | リセット" };
        for (int i = 0; i < shown.Length; i++) Assert.StartsWith($"hearts {shown[i]} |", player(frames[i]));
    }

    [Fact]
    public void progress_is_still_there_at_the_next_start()
    {
        string save = Directory.CreateTempSubdirectory().FullName;
        var bought = run("coin=2000\nup1\nup4", save)[^1];
        // The first run's quit writes the save into this folder and the second run's Start reads
        // it, so its frame 0, before any input, shows the bought levels.
        Assert.Equal(bought[..6], run("", save)[0][..6]);
    }
}
