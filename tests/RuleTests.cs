/*
 * Checks single-drop and timing rules through the Play helpers: which end loses overhanging cells,
 * when the game ends, the note order, the movers' step time, the stored sound value, the rate
 * prompt's delay and the iOS leaderboard score.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// World x of each cell in child order, rounded to two decimals so cells that should line up
    /// compare equal despite float error.
    /// </summary>
    static float[] CellXs(GameObject block)
    {
        return Enumerable.Range(0, block.transform.childCount).Select(i => (float)Math.Round(block.transform.GetChild(i).position.x, 2)).ToArray();
    }

    [Fact]
    public void Overhanging_cells_break_off_at_the_right_end_and_at_the_left_end()
    {
        Play.Start();
        Play.Run("play");
        float[] below = CellXs(Program.TowerTop());
        Play.Drop(0.5f);
        // At +0.5 the laid cells must sit exactly on the x of the cells below, minus the first, so
        // the first child breaks off and the rest snap into line.
        Assert.Equal(below.Skip(1), CellXs(Program.TowerTop()));

        Play.Drop();
        below = CellXs(Program.TowerTop());
        Assert.Equal(8, below.Length);
        Play.Drop(-0.5f);
        // At -0.5 on the eight-cell tower the first seven x values stay, so the last child breaks
        // off instead.
        Assert.Equal(below.Take(7), CellXs(Program.TowerTop()));
    }

    [Fact]
    public void A_drop_that_loses_every_cell_ends_the_game()
    {
        Play.Start();
        Play.Run("play");
        Play.Drop(4.5f);
        // A drop 4.5 cells off must lose all nine cells, one blockFall sound each, and end the
        // game at 0.
        Assert.Equal(9, Play.Output.ToString().Split("Sound: blockFall").Length - 1);
        Assert.Contains("end panel: last 0, best 0", Program.Status());
    }

    [Fact]
    public void Notes_start_on_the_second_clean_drop_and_wrap_after_sixteen()
    {
        Play.Start();
        Play.Run("play");
        AudioSource source = Program.Find<AudioSource>();
        Play.Drop();
        Assert.Null(source.lastClip);
        for (int drop = 2; drop <= 18; drop++)
        {
            Play.Drop();
            // Drop n plays note (n - 2) mod 16: drop 2 gives note0, drop 17 note15 and drop 18
            // wraps to note0.
            Assert.Equal("note" + (drop - 2) % 16, source.lastClip.name);
        }
    }

    [Fact]
    public void Movers_step_every_tenth_of_a_second_and_a_hundredth_less_after_forty_seconds()
    {
        Play.Start();
        Play.Run("play");
        Assert.InRange(StepTime(), 0.096f, 0.104f);
        while (Time.timeSinceLevelLoad < 40) Play.Drop();
        Assert.InRange(StepTime(), 0.086f, 0.094f);
    }

    /// <summary>The moving block's mean time per step over five steps, taken before it reaches the tower.</summary>
    static float StepTime()
    {
        Host.Frame(Program.FrameTime);
        GameObject block = Program.MovingBlock();
        float x = block.transform.position.x, start = 0;
        // Counting from the first change of x, the loop ends after the sixth change, so five step
        // intervals lie between start and the end time.
        for (int steps = 0; steps <= 5; Host.Frame(Program.FrameTime))
        {
            if (block.transform.position.x == x) continue;
            x = block.transform.position.x;
            if (++steps == 1) start = Time.timeSinceLevelLoad;
        }
        return (Time.timeSinceLevelLoad - start) / 5;
    }

    [Fact]
    public void A_stored_sound_setting_other_than_one_starts_muted()
    {
        Play.Start();
        // Half volume counts as off: only a stored 1 starts with sound on.
        PlayerPrefs.SetFloat("Sound", 0.5f);
        Play.Run("play");
        Assert.Equal(0, Program.Find<AudioSource>().volume);
        Assert.False(Program.Find<AudioController>().isSoundOn());
    }

    [Fact]
    public void Rate_prompt_waits_at_seven_days_shows_at_eight_and_never_again_after_declined()
    {
        Play.Start();
        // Seven days shows nothing, eight shows the prompt, and once it is declined the second
        // eight-day load shows nothing, leaving one prompt.
        foreach (int days in new[] { 7, 8, 8 })
        {
            PlayerPrefs.SetString("RatePopUp", DateTime.Now.AddDays(-days).ToBinary().ToString());
            Host.LoadScene("SplashScene");
            Play.Run("wait 0.1", "declined");
        }
        Assert.Single(Play.Output.ToString().Split("Popup: Like this game?").Skip(1));
        Assert.Equal("Declined", PlayerPrefs.GetString("Rate"));
    }

    [Fact]
    public void On_iOS_game_services_connect_at_start_and_a_lower_service_score_leaves_the_best_alone()
    {
        Play.Start(RuntimePlatform.IPhonePlayer);
        // The stored best of 10 beats the service's 3, so BestScore stays 10 and no leaderboard
        // line is printed.
        PlayerPrefs.SetInt("BestScore", 10);
        UM_GameServiceManager.Instance.SubmitScore("garnevo.stack.leaderboard", 3);
        Play.Run("play", "wait 0.1");
        Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.Instance.ConnectionSate);
        Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
        Assert.DoesNotContain("Leaderboard garnevo", Play.Output.ToString());
    }
}
