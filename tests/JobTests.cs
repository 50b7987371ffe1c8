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
}
