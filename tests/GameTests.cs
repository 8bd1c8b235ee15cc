/*
 * Drives an Example through its text commands and checks component fields or substrings of State.
 * Each test plays a short script of frames, clicks, swipes, trigger entries and quest progress.
 * Random rolls such as the quest goal, the prize and the enemy's health are checked against
 * ranges, not fixed values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: they share PlayerPrefs and the scene, and each
// starts from a new Example, which clears both.
public class GameTests
{
    Example game = new Example();

    [Fact]
    public void QuestRollsAGoalForItsIconAndShowsApplyOnlyAtTheGoal()
    {
        game.Run("frame");
        // The allowed goal range for each of the three quest icons, indexed by RandomQW.
        int[][] goals = { new[] { 10, 19 }, new[] { 6, 9 }, new[] { 12, 17 } };
        Assert.InRange(game.Quest.MaxQW, goals[game.Quest.RandomQW][0], goals[game.Quest.RandomQW][1]);
        Assert.Equal("0 / " + game.Quest.MaxQW, game.Quest.TextPBQW.text);
        Assert.False(game.Quest.Apply.activeSelf);
        game.Run("progress 3");
        Assert.Equal(3 / game.Quest.MaxQW, game.Quest.Exp_Bar.fillAmount);
        // Progress past the goal is expected to stop at MaxQW and show the Apply object.
        game.Run("progress 40");
        Assert.Equal(game.Quest.MaxQW, game.Quest.CurQW);
        Assert.Equal(game.Quest.MaxQW + " / " + game.Quest.MaxQW, game.Quest.TextPBQW.text);
        Assert.True(game.Quest.Apply.activeSelf);
        // A negative value is expected to end at 0 and hide Apply again.
        game.Run("progress -5");
        Assert.Equal(0, game.Quest.CurQW);
        Assert.False(game.Quest.Apply.activeSelf);
    }

    [Fact]
    public void PrizeGivesCoinsAndDiamondsAndRollsANewQuest()
    {
        game.Run("frame");
        game.Run("progress 40");
        game.Run("click AddPrize");
        // The coin prize is one of the amounts given to RandomLoot's Money list.
        Assert.Contains(game.CS.Coins, new[] { 50, 100, 150 });
        Assert.InRange(game.CS.Dimonds, 0, 4);
        Assert.Equal(0, game.Quest.CurQW);
        Assert.False(game.Quest.Apply.activeSelf);
    }

    [Fact]
    public void NoticeOpensAtTheGoalCountsDownAndCloses()
    {
        game.Run("frame");
        game.Run("progress 40");
        Assert.True(game.Notice.anim.GetBool("Open"));
        // The "progress" command already ran one frame of 0.1 s, so the countdown has started from
        // 4.
        Assert.True(game.Notice.timer < 4);
        // 45 frames make 4.5 s, more than the 4 s countdown, and the timer is expected to stop at
        // 0.
        game.Run("frame 45");
        Assert.False(game.Notice.anim.GetBool("Open"));
        Assert.Equal(0, game.Notice.timer);
    }

    [Fact]
    public void NoticeOpensAgainForTheQuestThePrizeRolls()
    {
        game.Run("frame");
        game.Run("progress 40");
        game.Run("frame 45");
        game.Run("click AddPrize");
        Assert.Equal(0, game.Quest.CurQW);
        Assert.False(game.Notice.anim.GetBool("Open"));
        // The prize is expected to reset the timer to its starting 4.
        Assert.Equal(4, game.Notice.timer);
        game.Run("progress 40");
        Assert.True(game.Notice.anim.GetBool("Open"));
    }

    [Fact]
    public void QuestPanelOpensAndCloses()
    {
        game.Run("click OpenQWG");
        Assert.True(game.QuestPanel.activeSelf);
        game.Run("click ExitQWG");
        Assert.False(game.QuestPanel.activeSelf);
    }

    [Fact]
    public void RewardAddsItsSumToTheCoins()
    {
        game.Run("click AddMoneys");
        game.Run("click AddMoneys");
        // Two rewards of 100 make 200. Each click runs a frame, so Constants has read the sum
        // back.
        Assert.Contains("coins 200,", game.State());
    }

    [Fact]
    public void ShopPanelsOpenAndCloseAndHideBS()
    {
        game.Run("click OpenSW");
        Assert.Contains("shop BS off, SW on, SS off", game.State());
        game.Run("click ExitSW");
        game.Run("click OpenSS");
        Assert.Contains("shop BS off, SW off, SS on", game.State());
        game.Run("click ExitSS");
        Assert.Contains("shop BS on, SW off, SS off", game.State());
    }

    [Fact]
    public void TorsoBoughtAndSelectedTurnsYellowAndShowsItsModel()
    {
        game.Run("click AddMoneys");
        // Slot 1 costs 100, exactly the coins held, so the purchase leaves 0.
        game.Run("click ButtonCheck 1");
        game.Run("click BuyTorso");
        Assert.Contains("coins 0,", game.State());
        Assert.Contains("Torso1 white,", game.State());
        game.Run("click SelectItem");
        // Slot 2 stays locked, black with its price shown, and only slot 1's model is visible.
        Assert.Contains("Torso1 yellow, Torso2 black 250, selected 1, models Torso1Model", game.State());
        Assert.Equal(1, game.CS.SetItemT);
    }

    [Fact]
    public void TorsoShortOfCoinsStaysLockedAndCannotBeSelected()
    {
        game.Run("click AddMoneys");
        // Slot 2 costs 250 against 100 coins, so nothing is spent and the selection stays at slot
        // 0.
        game.Run("click ButtonCheck 2");
        game.Run("click BuyTorso");
        game.Run("click SelectItem");
        Assert.Contains("coins 100,", game.State());
        Assert.Contains("Torso2 black 250, selected 0, models none", game.State());
        Assert.Equal(0, game.CS.SetItemT);
    }

    [Fact]
    public void FightStopsTheRunSwipesKillTheEnemyAndLeavingRestoresTheRun()
    {
        game.Run("enter");
        // Entering runs one frame; the player has already stopped, so z stays 0 and no score is
        // added.
        Assert.Contains("cameras FCamera; player z 0, speed 0, score 0, fight 1", game.State());
        Assert.InRange(game.Enemy.MaxHealth, 20, 99);
        float health = game.Enemy.MinHealth;
        game.Run("touch 0 200");
        // An upward touch of 200 pixels is expected to cost the enemy 10 health.
        Assert.Equal(health - 10, game.Enemy.MinHealth);
        game.Run("exit");
        // One frame after leaving at speed 10 gives z 1 and score 0.1.
        Assert.Contains("cameras FC; player z 1, speed 10, score 0.1, fight 0", game.State());
        game.Run("enter");
        for (int i = 0; i < 5; i++)
        {
            // After five downward swipes the enemy is expected to be gone and the run restored.
            game.Run("swipe 0 -200");
        }
        Assert.Contains("enemy gone", game.State());
        Assert.Contains("cameras FC;", game.State());
        Assert.Contains("speed 10,", game.State());
        Assert.Contains("fight 0", game.State());
    }

    [Fact]
    public void SwipeNeedsMoreThan125PixelsAndFollowsTheLargerAxis()
    {
        game.Run("enter");
        float health = game.Enemy.MinHealth;
        // Neither axis exceeds 125 pixels, so no damage is expected.
        game.Run("swipe 100 50");
        Assert.Equal(health, game.Enemy.MinHealth);
        // The horizontal axis is the larger one here; rightward is expected to cost 5.
        game.Run("swipe 130 -40");
        Assert.Equal(health - 5, game.Enemy.MinHealth);
        // Leftward is expected to cost 1 more, 6 in total.
        game.Run("touch -130 40");
        Assert.Equal(health - 6, game.Enemy.MinHealth);
    }

    [Fact]
    public void SwitchOnSwapsTheGameAndDebugCamerasAndBack()
    {
        game.Run("click SwitchOn");
        Assert.Contains("cameras DebugCamera;", game.State());
        game.Run("click SwitchOn");
        Assert.Contains("cameras FC;", game.State());
    }

    [Fact]
    public void BallsFromIndexThreeOnAlwaysLoseOneWithItemOne()
    {
        // With item 1, at least one ball from index 3 on is expected to be inactive after Start.
        Assert.Contains(game.Balls.balls.Skip(3), ball => !ball.activeSelf);
    }

    [Fact]
    public void RunMovesThePlayerAndCountsTheScoreAndReadsCoinsBack()
    {
        // Written straight into PlayerPrefs; CS only shows them after Constants reads them on a
        // frame.
        PlayerPrefs.SetInt("Money", 70);
        PlayerPrefs.SetInt("Dimonds", 3);
        game.Run("frame 10");
        Assert.Contains("coins 70, diamonds 3", game.State());
        // 10 frames × 0.1 s at speed 10 give z 10 and score 1.
        Assert.Contains("player z 10, speed 10, score 1, fight 0", game.State());
    }
}
