using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void Round_scores_each_drop_and_trims_the_overhang_from_the_next_block()
    {
        Play.Start();
        Play.Run("play");
        Play.Drop();
        Assert.Equal("1", Play.Score);
        Assert.Equal(9, Program.TowerTop().transform.childCount);

        Play.Drop(stepsLate: 1);
        Assert.Equal("2", Play.Score);
        Assert.Equal(8, Program.TowerTop().transform.childCount);
        Play.Run("wait 0.2");
        Assert.Equal(8, Program.MovingBlock().transform.childCount);
    }

    [Fact]
    public void Ads_show_the_banner_at_start_and_one_interstitial_after_the_fifth_finished_game()
    {
        Play.Start();
        Play.Run("play");
        Assert.Contains("Ad banner shown: UpperCenter, SMART_BANNER", Play.Output.ToString());
        for (int game = 1; game <= 5; game++)
        {
            if (game > 1) Play.Run("restart");
            // Odd games end on an untapped pass, even ones on a tap before the block reaches the tower.
            Play.Run(game % 2 == 1 ? "wait 8" : "space", "wait 1");
            Assert.True(Play.Game.endGamePanel.activeSelf);
            Assert.Equal(game == 5 ? 1 : 0, GoogleMobileAd.interstitialsShown);
        }
        Assert.Equal(5, PlayerPrefs.GetInt("Plays"));
    }

    [Fact]
    public void Cloud_save_on_iOS_reports_the_init_and_brings_a_saved_value_back()
    {
        Play.Start(RuntimePlatform.IPhonePlayer);
        Play.Run("play");
        Assert.Equal("iCloud: Initialisation Success!", MNPopup.lastMessage);

        Play.Run("save best 42", "load best");
        Assert.Equal("best: 42", MNPopup.lastMessage);
        Assert.Equal("42", PlayerPrefs.GetString("best"));
        Assert.Equal(1, Program.Find<CloudDataReceiver>().loads);
    }

    static HashSet<string> Draws(System.Func<List<Color32>> draw)
    {
        return new HashSet<string>(Enumerable.Range(0, 600).Select(i => string.Join(" ", draw())));
    }

    [Fact]
    public void Splash_play_loads_the_game_whose_background_layers_are_tinted_from_one_of_twelve_sets()
    {
        Play.Start();
        Play.Run("wait 0.1");
        Assert.Equal(12, Draws(Program.Find<ChangeSplashBackground>().getColorMapRandom).Count);

        Play.Run("play");
        Assert.Equal("GameScene", Host.scene);
        Transform background = Program.Find<ChangeBackground>().background.transform;
        var layers = Enumerable.Range(0, 3).Select(i => background.GetChild(i)).ToList();
        Assert.All(layers, layer => Assert.Equal(layer.GetChild(0).GetComponent<SpriteRenderer>().color, layer.GetChild(1).GetComponent<SpriteRenderer>().color));
        string tint = string.Join(" ", layers.Select(layer => layer.GetChild(0).GetComponent<SpriteRenderer>().color));
        HashSet<string> sets = Draws(ColorGenerator.instance.getColorMapRandom);
        Assert.Equal(12, sets.Count);
        Assert.Contains(tint, sets);
    }
}
