/*
 * Checks the MainMenu shop against what Host printed after each command and against the saved
 * prefs. The cars come from Host.Shop: Falcon owned at price 0, Viper at 400 and Titan at 1200.
 * The video reward of 500 points buys most of what is tested. The expected speeds and camera
 * positions are worked out from the cars' numbers.
 */
using UnityEngine;
using Xunit;

// The shop (MainMenu, InAppPurchase).
public class ShopTests : GameTest
{
    [Fact]
    public void OpeningTheShopShowsTheFirstCarOwned()
    {
        // Only the Host constructor has run, which opened MainMenu. The Falcon's 150 / 300 gives
        // 0.5, and the camera stands at the Falcon's spot.
        Assert.Equal("MainMenu", host.scene);
        Assert.Equal("Falcon GT", Saw("nameTxt.text"));
        Assert.Equal("$: 0", Saw("priceTxt.text"));
        Assert.Equal("0.5", Saw("speedOfCar.value"));
        Assert.Equal("$: 0", Saw("Text_Cash.text"));
        Assert.Equal("1", Saw("pref Falcon"));
        Assert.Equal("(0.00, 2.00, -6.00)", Saw("camera.position"));
    }

    [Fact]
    public void BrowsingWrapsAroundAndShowsBuyOrPlay()
    {
        // Going back from the first car wraps to the last. The Titan is not owned and its 270 /
        // 300 gives 0.9.
        Do("Prev");
        Assert.Equal("Titan GT", Saw("nameTxt.text"));
        Assert.Equal("shown", Saw("BuyButton"));
        Assert.Equal("hidden", Saw("PlayButton"));
        Assert.Equal("0.9", Saw("speedOfCar.value"));
        // The camera has gone one 0.1 s frame toward the spot at x 20, and 5% of 20 is 1.
        Assert.Equal("(1.00, 2.00, -6.00)", Saw("camera.position"));       // 5% of the way to the Titan's spot
        Do("Next");
        Assert.Equal("Falcon GT", Saw("nameTxt.text"));
        Assert.Equal("shown", Saw("PlayButton"));
        Assert.Equal("", Saw("priceTxt.text"));
    }

    [Fact]
    public void BuyingACarTakesThePriceAndOwnsIt()
    {
        // 500 points, then the Viper at 400. "Buy_No" keeps it unowned.
        Do("WatchVideo_Yes", "Next", "Buy_No");
        Assert.Equal("shown", Saw("BuyButton"));
        Do("Buy");
        Assert.Equal("shown", Saw("BuyCanvas"));
        // "Buy_Yes" leaves 500 - 400 = 100. Three "Next"s go round the three cars back to the
        // Viper, now with Play shown.
        Do("Buy_Yes", "Next", "Next", "Next");
        Assert.Equal("100", Saw("pref Score"));
        Assert.Equal("1", Saw("pref Viper"));
        Assert.Equal("Viper GT", Saw("nameTxt.text"));
        Assert.Equal("shown", Saw("PlayButton"));
    }

    [Fact]
    public void BuyChecksTheSavedBalanceAfterBullets()
    {
        // A bullet takes 250 of the 500, leaving 250, below the Viper's 400.
        Do("WatchVideo_Yes", "BulletIncrease 1", "Next", "Buy");
        Assert.Equal("shown", Saw("NotEnough"));
        Assert.Equal("hidden", Saw("BuyCanvas"));
        Assert.Equal("250", Saw("pref Score"));
    }

    [Fact]
    public void PointsForAVideoAndCancel()
    {
        // With 0 points the Titan's 1200 can't be paid.
        Do("Prev", "Buy");
        Assert.Equal("shown", Saw("NotEnough"));
        Do("WatchVideo_Cancel");
        Assert.Equal("hidden", Saw("NotEnough"));
        Do("Buy", "WatchVideo_Yes");
        Assert.Equal("hidden", Saw("NotEnough"));
        Assert.Equal("500", Saw("Text_Cash.text"));
        Assert.Equal("500", Saw("pref Score"));
    }

    [Fact]
    public void BulletsCost250OrShowNotEnough()
    {
        Do("BulletIncrease 1");
        Assert.Equal("shown", Saw("NotEnough"));
        Assert.Contains("You Have Not Enough Money", output.ToString());
        // The watched-video reward gives 500, so one bullet leaves 250.
        Do("ifVideoNotWatched", "ifVideoWatched", "BulletIncrease 1");
        Assert.Equal("hidden", Saw("NotEnough"));
        Assert.Equal("250", Saw("pref Score"));
        Assert.Equal("250", Saw("Text_Cash.text"));
    }

    [Fact]
    public void TopSpeedOfTheShownCar()
    {
        // 210 is the Viper's maxspeed, set in Host.Car.
        Do("Next", "UpdateCarShowStatus");
        Assert.Equal("210", Saw("speedTxt.text"));
    }

    [Fact]
    public void ModeAndBehaviourChosenBeforePlay()
    {
        Do("Drifting");
        Assert.Equal("2", Saw("pref CarBehaviour"));
        Assert.Equal("False", Saw("Drift_btn.interactable"));
        // "Next" makes car index 1, and free mode passes through the Loading scene to MainScene.
        Do("Racing", "Next", "FreeMode", "PlayLevel");
        Assert.Equal("1", Saw("pref CarBehaviour"));
        Assert.Equal("1", Saw("pref gameMode"));
        Assert.Equal("1", Saw("pref CarIndex"));
        Assert.Contains("scene = Loading", output.ToString());
        Assert.Equal("MainScene", host.scene);
    }

    [Fact]
    public void PlayWithoutAModeOpensStunts()
    {
        Do("PlayLevel");
        Assert.Equal("2", Saw("pref gameMode"));
        Assert.Equal("LevelSelection", host.scene);
    }

    [Fact]
    public void SettingsAndSteering()
    {
        Do("Setting");
        Assert.Equal("shown", Saw("carControlOption_pnl"));
        Do("Setting", "Tilt");
        Assert.Equal("hidden", Saw("carControlOption_pnl"));
        Assert.Equal("True", Saw("useAccelerometerForSteering"));
        Assert.Equal("False", Saw("Tilt_btn.interactable"));
        Do("Stearing");
        Assert.Equal("True", Saw("useSteeringWheelForSteering"));
        Assert.Equal("False", Saw("useAccelerometerForSteering"));
        Do("Buttons");
        Assert.Equal("False", Saw("useSteeringWheelForSteering"));
        Assert.Equal("False", Saw("Menul_btn.interactable"));
        Assert.Equal("True", Saw("Tilt_btn.interactable"));
    }

    [Fact]
    public void ClickSoundMuteAndStop()
    {
        Do("Next");
        Assert.Contains("sound played: Sound_Touch", output.ToString());
        Do("triggerAudio");
        // Sprites are named after the field entries Host made, here volImg[0].
        Assert.Equal("volImg[0]", Saw("volumeBtn.sprite"));
        // The output is cleared, so only the lines after muting are checked.
        output.GetStringBuilder().Clear();
        Do("Next", "triggerAudio", "StopAllAudio");
        Assert.Equal("volImg[1]", Saw("volumeBtn.sprite"));
        Assert.DoesNotContain("sound played", output.ToString());
        // Stop names the object the AudioSource sits on.
        Assert.Contains("sound stopped: InAppPurchase", output.ToString());
    }

    [Fact]
    public void LeavingTheShop()
    {
        Do("Next", "HomeButton");
        Assert.Equal("Falcon GT", Saw("nameTxt.text"));
        Do("rateUrl", "QuitGame");
        Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.example.simgame", output.ToString());
        Assert.Contains("game quit", output.ToString());
    }
}
