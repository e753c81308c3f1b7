/*
 * Plays stunt and free-mode levels by typed commands and checks what the host last printed and the
 * saved prefs. Most tests reach a level through Stunt, which goes from the shop through
 * LevelSelection to MainScene. After "OK", "wait 5" covers the countdown, and "hit" stands for
 * driving into a tagged object. Times are traced in 0.1 s frames, so a wait slows down with the
 * time scale.
 */
using UnityEngine;
using Xunit;

// Level selection (LevelManger) and a level (MainScene, GamePlay).
public class LevelTests : GameTest
{
    [Fact]
    public void PickingALevelOpensIt()
    {
        // "SelectLevel 1" saves the level and asks for MainScene, which Host opens at the end of
        // that press's frame.
        Stunt(1);
        Assert.Equal("MainScene", host.scene);
        Assert.Equal("1", Saw("pref CurrentLevel"));
    }

    [Fact]
    public void ALevelOutsideTheRangeIsNotOpened()
    {
        // Both numbers fall outside 1 to totalLevels (2), so LevelManger returns before saving or
        // loading anything.
        Do("StuntMode", "PlayLevel", "SelectLevel 0", "SelectLevel 3");
        Assert.Equal("LevelSelection", host.scene);
        Assert.False(host.state.ContainsKey("pref CurrentLevel"));
    }

    [Fact]
    public void AStuntLevelStartsFrozenAtItsSpawn()
    {
        // "Drifting" in the shop sets Drift. Level 2 spawns at z 10 * 2 = 20 with 5 rings, and
        // PlayerCars[0] is used because no car was browsed to.
        Stunt(2, "Drifting");
        Assert.Equal("shown", Saw("Level2"));
        Assert.Equal("(0.00, 0.00, 20.00)", Saw("PlayerCars[0].position"));
        Assert.Equal("FreezeAll", Saw("PlayerCars[0].constraints"));
        Assert.Equal("shown", Saw("Instruction_pnl"));
        Assert.Equal("0/5", Saw("collectedRings_txt.text"));
        Assert.Equal("Drift", Saw("behaviorType"));
        Assert.Equal("PlayerCars[0]", Saw("playerCam.playerCar"));
    }

    [Fact]
    public void FreeModeStartsAtTheFreeModePosition()
    {
        // "Next" makes the second car the chosen one. Free mode goes through the Loading scene and
        // places that car at (-50, 0, 0).
        Do("Next", "FreeMode", "PlayLevel");
        Assert.Equal("shown", Saw("PlayerCars[1]"));
        Assert.Equal("(-50.00, 0.00, 0.00)", Saw("PlayerCars[1].position"));
        Assert.Equal("None", Saw("PlayerCars[1].constraints"));
        Assert.Equal("shown", Saw("OnPlay_pnl"));
        Assert.Equal("hidden", Saw("Instruction_pnl"));
        Assert.Equal("Racing", Saw("behaviorType"));
    }

    [Fact]
    public void OkCountsFiveSecondsThenPlays()
    {
        Stunt(1);
        Do("OK");
        Assert.Equal("shown", Saw("slowMotionCamera"));
        Assert.Equal("5", Saw("countDown_txt.text"));
        // Four seconds is 40 frames at time scale 1, and the countdown has gone from 5 to 1.
        Do("wait 4");
        Assert.Equal("1", Saw("countDown_txt.text"));
        Assert.Equal("FreezeAll", Saw("PlayerCars[0].constraints"));
        Do("wait 1");
        Assert.Equal("GO!", Saw("countDown_txt.text"));
        Assert.Equal("None", Saw("PlayerCars[0].constraints"));
        Assert.Equal("shown", Saw("rcc_camera"));
        Assert.Equal("hidden", Saw("slowMotionCamera"));
        Assert.Contains("interstitial ad would show: placement 1", output.ToString());
    }

    [Fact]
    public void AnInterstitialOnTheFirstOfEveryFourRounds()
    {
        Stunt(1);
        for (int round = 1; round <= 5; round++)
            Do("OK", "wait 5", "Restart");
        // Splitting by the text gives one more piece than it has matches. Rounds 1 and 5 show the
        // ad, since GameTest starts GamePlay.ad at 0.
        Assert.Equal(2, output.ToString().Split("placement 1").Length - 1);     // Rounds 1 and 5
    }

    [Fact]
    public void TheTimerCountsDownThenTheLevelFails()
    {
        Stunt(1);
        // "wait 5" is the countdown, so 3 s have gone off the 60 s timer.
        Do("OK", "wait 5", "wait 3");
        Assert.Equal("00:57", Saw("timerTxt.text"));
        // The car is frozen once 61 s have passed, but the fail panel still shows only after two
        // more seconds.
        Do("wait 58");
        Assert.Equal("FreezeAll", Saw("PlayerCars[0].constraints"));
        Assert.Equal("hidden", Saw("LvlFail_pnl"));
        Do("wait 2");
        Assert.Equal("shown", Saw("LvlFail_pnl"));
        Assert.Equal("hidden", Saw("OnPlay_pnl"));
    }

    [Fact]
    public void RingsCountOnceAndSlowMotionEnds()
    {
        Stunt(1);
        // Each hit makes a new ring object, so both count, giving 2 of 3, and each is destroyed
        // when collected.
        Do("OK", "wait 5", "hit CheckPoint", "hit CheckPoint");
        Assert.Equal("2/3", Saw("collectedRings_txt.text"));
        Assert.DoesNotContain(GameObject.all, go => go.tag == "CheckPoint");      // Collected rings are gone
        Do("hit camRotatePoint");
        Assert.Equal("0.1", Saw("Time.timeScale"));
        Assert.Equal("shown", Saw("slowMotionCamera"));
        // At time scale 0.1 these 40 frames move scaled time by only 0.4 s.
        Do("wait 4");
        Assert.Equal("1", Saw("Time.timeScale"));
        Assert.Equal("shown", Saw("rcc_camera"));
    }

    [Fact]
    public void ParkingWithAllRingsRewardsTheTimeLeft()
    {
        // The shop's video gives 500 points first. Ten seconds used leaves 50 of 60, so the reward
        // is 550 and the score is 500 + 550 = 1050.
        Stunt(1, "WatchVideo_Yes");
        Do("OK", "wait 5", "wait 10", "hit CheckPoint", "hit CheckPoint", "hit CheckPoint", "hit parking");
        Assert.Equal("hidden", Saw("lvlUp_Pnl"));
        Do("wait 1");
        Assert.Equal("shown", Saw("lvlUp_Pnl"));
        Assert.Equal("550", Saw("rewardTxt.text"));        // 500 + 50 s left
        Assert.Equal("1050", Saw("pref Score"));
        Assert.Equal("1050", Saw("totalScore_txt.text"));
    }

    [Fact]
    public void ParkingWithLessTimeOrAMissedRing()
    {
        Stunt(1);
        // 45 s used leaves 15, so the reward is 315. After the restart only one ring is collected,
        // no reward is added and the score stays 315.
        Do("OK", "wait 5", "wait 45", "hit CheckPoint", "hit CheckPoint", "hit CheckPoint", "hit parking", "wait 1");
        Assert.Equal("315", Saw("rewardTxt.text"));        // 300 + 15 s left
        Do("Restart", "OK", "wait 5", "hit CheckPoint", "hit parking", "wait 1");
        Assert.Equal("You Couldn't Collect All The Rings", Saw("missedRings_txt.text"));
        Assert.Equal("315", Saw("pref Score"));
    }

    [Fact]
    public void ResettingTheCarCostsTwenty()
    {
        Stunt(1);
        // The score is 0, below the cost of 20, so the panel shows.
        Do("OK", "wait 5", "ResetCarPosition");
        Assert.Equal("shown", Saw("resetPositionNotEnough_pnl"));
        Do("wait 4");
        Assert.Equal("hidden", Saw("resetPositionNotEnough_pnl"));
        PlayerPrefs.SetInt("Score", 30);        // Points won before
        // This is the launch's first hit, so the checkpoint sits at z 110. The reset moves the car
        // there and takes 30 - 20 = 10.
        Do("hit positionCheckPoint", "ResetCarPosition");
        Assert.Equal("10", Saw("pref Score"));
        Assert.Equal("(0.00, 0.00, 110.00)", Saw("PlayerCars[0].position"));
        Assert.Equal("None", Saw("PlayerCars[0].constraints"));
    }

    [Fact]
    public void PauseStopsTimeASecondLaterAndResumes()
    {
        Stunt(1);
        Do("OK", "wait 5", "PauseUnPause");
        Assert.Equal("shown", Saw("Pause_pnl"));
        Assert.Equal("off", Saw("PlayerCars[0].engine"));
        Assert.Equal("1", Saw("Time.timeScale"));
        Do("wait 1");
        Assert.Equal("0", Saw("Time.timeScale"));
        Do("PauseUnPause");
        Assert.Equal("on", Saw("PlayerCars[0].engine"));
        Assert.Equal("1", Saw("Time.timeScale"));
        // Pausing again and resuming inside a second must leave time at 1 after the second has
        // passed.
        Do("PauseUnPause", "PauseUnPause", "wait 2");       // Resumed within the second
        Assert.Equal("1", Saw("Time.timeScale"));
    }

    [Fact]
    public void NextLevelKeepsTheStarsAndMovesOn()
    {
        Stunt(1);
        // Pressed before playing, level 1 still saves 3 stars and moves CurrentLevel on to 2.
        Do("NextLevel");
        Assert.Contains("interstitial ad would show: placement 2", output.ToString());
        Assert.Equal("LevelSelection", host.scene);
        Assert.Equal("3", Saw("pref Stars1"));
        Assert.Equal("2", Saw("pref CurrentLevel"));
        Do("SelectLevel 2", "NextLevel");
        // Level 2 equals totalLevels, so LevelCompleted leaves CurrentLevel as it is.
        Assert.Equal("2", Saw("pref CurrentLevel"));        // The last level
        Assert.Equal("3", Saw("pref Stars2"));
    }

    [Fact]
    public void RestartCameraRotateAndLeaving()
    {
        Stunt(1);
        Do("CameraRotate");
        Assert.Equal("shown", Saw("slowMotionCamera"));
        Do("Restart");
        Assert.Contains("interstitial ad would show: placement 3", output.ToString());
        Assert.Equal("shown", Saw("Instruction_pnl"));
        Do("StopAllAudio", "moregames", "MainMenu");
        Assert.Contains("sound stopped: audioSource", output.ToString());
        Assert.Contains("URL opened: https://play.google.com/store/apps/developer?id=Example+Games", output.ToString());
        Assert.Equal("MainMenu", host.scene);
    }

    [Fact]
    public void SteeringInALevelClosesTheOptions()
    {
        Stunt(1);
        // option_pnl starts hidden from its name, so it is shown directly as an open panel.
        GameObject.all.Find(go => go.name == "option_pnl").SetActive(true);        // Opened in the scene itself
        Do("Stearing");
        Assert.Equal("True", Saw("useSteeringWheelForSteering"));
        Assert.Equal("False", Saw("Steering_btn.interactable"));
        Assert.Equal("hidden", Saw("option_pnl"));
    }
}
