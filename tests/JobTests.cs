/*
 * Plays whole sessions of the game through typed commands and checks what a player would see:
 * scoring, trimming, ads, cloud saves, tints, regrowth, game over, sharing, quitting, sound and
 * the leaderboard. Each test begins with Play.Start, which clears the game's statics, captures
 * console output and sets up for a platform, Android unless one is named. Commands such as "play",
 * "wait 8" or "space" then run frames, and Play.Drop taps once the moving block lies over the
 * tower at a given offset.
 */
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

        // Play.Drop taps when the moving block is within 0.26 of the tower's x plus 0.5, so about
        // half a cell overhangs and one cell breaks off, leaving eight.
        Play.Drop(0.5f);
        Assert.Equal("2", Play.Score);
        Assert.Equal(8, Program.TowerTop().transform.childCount);
        // Two tenths of a second later the next block is moving and must start with the tower
        // top's eight cells rather than nine.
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
            // Only the fifth game end shows an interstitial, so games one to four expect a count
            // of 0.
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

        // Loading shows the key as "best: 42", writes 42 back into PlayerPrefs as a string and
        // reaches CloudDataReceiver once.
        Play.Run("save best 42", "load best");
        Assert.Equal("best: 42", MNPopup.lastMessage);
        Assert.Equal("42", PlayerPrefs.GetString("best"));
        Assert.Equal(1, Program.Find<CloudDataReceiver>().loads);
    }

    /// <summary>
    /// Calls draw 600 times and keeps each distinct joined result, so Count is how many different
    /// colour sets turned up.
    /// </summary>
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
        // The first three children of the background are layers; each layer's first two sprites
        // must share a colour, and the three colours joined in order must be one of
        // ColorGenerator's twelve sets.
        var layers = Enumerable.Range(0, 3).Select(i => background.GetChild(i)).ToList();
        Assert.All(layers, layer => Assert.Equal(layer.GetChild(0).GetComponent<SpriteRenderer>().color, layer.GetChild(1).GetComponent<SpriteRenderer>().color));
        string tint = string.Join(" ", layers.Select(layer => layer.GetChild(0).GetComponent<SpriteRenderer>().color));
        HashSet<string> sets = Draws(ColorGenerator.instance.getColorMapRandom);
        Assert.Equal(12, sets.Count);
        Assert.Contains(tint, sets);
    }

    [Fact]
    public void Regrowth_after_eight_clean_drops_slides_a_cube_out_walks_the_player_and_lays_a_longer_block()
    {
        Play.Start();
        Play.Run("play");
        // Half a cell off trims the tower to eight cells, and the seven aligned drops after it
        // keep eight without regrowing.
        Play.Drop(0.5f);
        for (int i = 0; i < 7; i++) Play.Drop();
        Assert.Equal(8, Program.TowerTop().transform.childCount);
        Assert.DoesNotContain("Sound: friction", Play.Output.ToString());
        Transform player = Program.Find<SwipeHandler>().transform;

        Play.Drop();
        Assert.Contains("Sound: friction", Play.Output.ToString());
        // A tap while the cube slides out neither scores the laid block again nor regrows it again.
        Play.Run("space", "wait 0.5");
        // Nine drops give 9; the single friction sound and the nine-cell top named block9 1(Clone)
        // show the eighth aligned drop regrew the block once.
        Assert.Equal("9", Play.Score);
        Assert.Single(Play.Output.ToString().Split("Sound: friction").Skip(1));
        Assert.Equal("block9 1(Clone)", Program.TowerTop().name);
        Assert.Equal(9, Program.TowerTop().transform.childCount);
        // The player ends between 0.4 and 0.5 from x = 0 on either side, and half a second later
        // has not moved.
        Assert.InRange(System.Math.Abs(player.position.x), 0.4f, 0.5f);
        float stoodAt = player.position.x;
        Play.Run("wait 0.5");
        Assert.Equal(stoodAt, player.position.x);
    }

    [Fact]
    public void Game_over_shows_the_last_and_best_scores_widens_the_camera_and_ignores_taps()
    {
        Play.Start();
        Play.Run("play");
        Play.Drop();
        Play.Drop();
        // Eight seconds without a tap lets the block pass, ending the game at 2, also the best.
        Play.Run("wait 8");
        Assert.Contains("end panel: last 2, best 2", Program.Status());
        Assert.InRange(Play.Game.camerac.GetComponent<Camera>().orthographicSize, 10, 10.15f);
        Play.Run("space", "wait 1");
        Assert.Equal("2", Play.Score);

        // A tap while the block is still far from the tower drops it off the tower.
        Play.Run("restart", "space", "wait 1");
        Assert.Contains("end panel: last 0, best 2", Program.Status());
        Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, Constants.androidAppUrl)]
    [InlineData(RuntimePlatform.IPhonePlayer, Constants.iphoneAppUrl)]
    public void End_panel_rates_shares_the_score_with_the_store_link_and_restarts(RuntimePlatform platform, string storeLink)
    {
        Play.Start(platform);
        Play.Run("play");
        Play.Drop();
        Play.Run("wait 8", "rate", "share");
        // Rate opens the same market link on both platforms; only the shared text carries each
        // platform's store link, after the score of 1.
        Assert.Equal("market://details?id=com.GarneVo.Stack+", Host.openedUrl);
        Assert.Equal("Text to share | OMG! I got 1 points in Stack+ game. " + storeLink + " | 720x1280 screenshot", UM_ShareUtility.lastShared);
        // The screenshot is read once the frame is drawn.
        Assert.DoesNotContain("ReadPixels", Play.Output.ToString());

        Play.Run("restart");
        Assert.Equal("0", Play.Score);
        Assert.False(Play.Game.endGamePanel.activeSelf);
        Assert.NotNull(Program.MovingBlock());
    }

    [Fact]
    public void Back_key_asks_before_quitting_in_both_scenes()
    {
        Play.Start();
        Play.Run("back", "no");
        Assert.False(Host.quit);
        Play.Run("play", "back", "back", "no");
        Assert.False(Host.quit);
        Play.Run("yes");
        Assert.True(Host.quit);
        // One popup in the splash scene and one for each of the two back presses in the game scene
        // make three.
        Assert.Equal(3, Play.Output.ToString().Split("Popup: Leaving Game / Do you want to quit?").Length - 1);
    }

    [Fact]
    public void Sound_mutes_and_unmutes_every_source_and_keeps_the_choice_across_restarts()
    {
        Play.Start();
        // Muting must survive the restart: the new scene starts with sound off and every
        // AudioSource at volume 0.
        Play.Run("play", "mute", "restart");
        AudioController audio = Program.Find<AudioController>();
        Assert.False(audio.isSoundOn());
        Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), source => Assert.Equal(0, source.volume));
        Play.Run("unmute");
        Assert.True(audio.isSoundOn());
        Assert.Equal(1, Program.Find<AudioSource>().volume);
        Assert.Equal(1, PlayerPrefs.GetFloat("Sound"));
    }

    [Fact]
    public void Leaderboard_connects_on_first_request_submits_the_best_and_takes_a_higher_score_from_the_service()
    {
        Play.Start();
        Play.Run("play");
        Play.Drop();
        Play.Run("wait 8");
        // Submitting straight to the service while disconnected leaves it disconnected; the 50
        // held there is above the local best of 1.
        UM_GameServiceManager.Instance.SubmitScore("garnevo.stack.leaderboard", 50);
        Assert.Equal(UM_ConnectionState.DISCONNECTED, UM_GameServiceManager.Instance.ConnectionSate);

        Play.Run("leaderboard");
        Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.Instance.ConnectionSate);
        Assert.Contains("Leaderboard garnevo.stack.leaderboard: best 50", Play.Output.ToString());
        Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void Rate_prompt_shows_after_a_week_and_records_the_answer()
    {
        Play.Start();
        Assert.DoesNotContain("Popup: Like this game?", Play.Output.ToString());
        // Stores a prompt time eight days back as DateTime.ToBinary text and reloads the splash
        // scene so the prompt is checked again.
        PlayerPrefs.SetString("RatePopUp", System.DateTime.Now.AddDays(-8).ToBinary().ToString());
        Host.LoadScene("SplashScene");
        Play.Run("wait 0.1", "rated");
        Assert.Contains("Popup: Like this game?", Play.Output.ToString());
        Assert.Equal("Rated", PlayerPrefs.GetString("Rate"));
    }

    [Fact]
    public void Cloud_save_on_Android_reports_the_save_and_brings_a_saved_value_back()
    {
        Play.Start();
        Play.Run("play", "save best 42");
        Assert.Equal("Game Save Result: Games Saved: best", MNPopup.lastMessage);
        Play.Run("load best");
        Assert.Equal("42", PlayerPrefs.GetString("best"));
        Assert.Equal(1, Program.Find<CloudDataReceiver>().loads);
    }
}
