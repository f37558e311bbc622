/*
 * Builds the store scene from saved values, clicks its buttons, and checks the screen summary,
 * PlayerPrefs, the loaded level and the printed lines. Printed captures what Console receives,
 * which here includes Debug.Log.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs and the Play Games service are shared by the whole run, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    public static string Printed(Action action)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    [Fact]
    public void OpenShowsTheFirstCarLockedOrOwned()
    {
        Scene scene = null;
        // Cash of 1234.6 must show as 1235, rounded, and opening the store plays MainSound.
        Assert.Contains("PlayClipAtPoint MainSound", Printed(() => scene = new Scene("Store", "TotalCash=1234.6")));
        string screen = scene.Screen();
        // An unowned Car1 shows its price, a locked and disabled RaceBtn, and an enabled BuyBtn.
        Assert.Contains("Car1, Car1/Red, RaceBtn, RaceBtn/Locked, BuyBtn, PriceTag, Price,", screen);
        Assert.Contains("label Price: 1000\nlabel TotalPrice: 1235\nbutton RaceBtn: disabled\nbutton BuyBtn: enabled", screen);

        // An owned car instead locks and disables BuyBtn, hides the price and enables RaceBtn.
        screen = new Scene("Store", "InCollectionCar1=True").Screen();
        Assert.Contains("Car1, Car1/Red, RaceBtn, BuyBtn, BuyBtn/Locked, TotalPrice\n", screen);
        Assert.Contains("button RaceBtn: enabled\nbutton BuyBtn: disabled", screen);
    }

    [Fact]
    public void PreviousAndNextWrapRound()
    {
        Scene scene = new Scene("Store");
        StoreMenu store = (StoreMenu)scene.Script;
        // Previous from Car1 wraps to Car3 at 8000, and Next from Car3 wraps back to Car1.
        scene.Click("Previous");
        Assert.Equal("Car3", store.GetActiveCar().name);
        Assert.Contains("Camera, StoreMenu, Car3, Car3/Red,", scene.Screen());
        Assert.Contains("label Price: 8000", scene.Screen());
        scene.Click("Next");
        Assert.Equal("Car1", store.GetActiveCar().name);
        Assert.Contains("Camera, StoreMenu, Car1, Car1/Red,", scene.Screen());
    }

    [Fact]
    public void BuyWithCashEqualToThePriceOwnsTheCar()
    {
        // Cash equal to the price is enough: 1000 - 1000 leaves 0, and the car is owned.
        Scene scene = new Scene("Store", "TotalCash=1000");
        scene.Click("Buy");
        Assert.Equal("True", PlayerPrefs.GetString("InCollectionCar1"));
        Assert.Equal(0, PlayerPrefs.GetFloat("TotalCash", -1));
        Assert.Contains("label TotalPrice: 0\nlabel Notification/Text: Purchased\nbutton RaceBtn: enabled", scene.Screen());
    }

    [Fact]
    public void BuyWithLessCashTakesNothing()
    {
        // 999 is one short, so no pref changes and the notification shows "Less   Cash".
        Scene scene = new Scene("Store", "TotalCash=999");
        scene.Click("Buy");
        Assert.Equal("", PlayerPrefs.GetString("InCollectionCar1"));
        Assert.Equal(999, PlayerPrefs.GetFloat("TotalCash"));
        Assert.Contains("label TotalPrice: 999\nlabel Notification/Text: Less   Cash\nbutton RaceBtn: disabled", scene.Screen());
    }

    [Fact]
    public void NextColourShowsTheCarsNextColourAndCountsToThree()
    {
        Scene scene = new Scene("Store", "TotalCash=1000");
        // Five steps over four colours go 0, 1, 2, 3, 0, 1 and land on Blue, which Buy saves as
        // MyColour 1.
        for (int i = 0; i < 5; i++) scene.Click("NextColour");
        Assert.Contains("Car1, Car1/Blue, RaceBtn", scene.Screen());
        scene.Click("Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("MyColour"));
    }

    [Fact]
    public void RaceSelectsAnOwnedCarAndLoadsTracks()
    {
        Scene scene = new Scene("Store", "InCollectionCar2=True");
        scene.Click("Next");
        scene.Click("NextColour");
        // NextLevel with an owned Car2 saves the car and its colour index, loads Tracks and shows
        // Loading.
        scene.Click("NextLevel");
        Assert.Equal("Car2", PlayerPrefs.GetString("SelectedCar"));
        Assert.Equal(1, PlayerPrefs.GetInt("MyColour"));
        Assert.Equal("Tracks", Application.loadedLevelName);
        Assert.Contains("Loading", scene.Screen());
    }

    [Fact]
    public void RaceWithACarNotOwnedKeepsTheEarlierSelection()
    {
        Scene scene = new Scene("Store", "SelectedCar=Car1", "MyColour=2");
        // Car1 is not owned, so NextLevel still loads Tracks but leaves the earlier SelectedCar
        // and MyColour in place.
        scene.Click("NextLevel");
        Assert.Equal("Car1", PlayerPrefs.GetString("SelectedCar"));
        Assert.Equal(2, PlayerPrefs.GetInt("MyColour"));
        Assert.Equal("Tracks", Application.loadedLevelName);
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Scene scene = new Scene("Store");
        scene.Click("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("Loading", scene.Screen());
    }

    [Fact]
    public void OtherGamesOpenTheirStorePages()
    {
        Scene scene = new Scene("Store");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game2", Printed(() => scene.Click("OtherGames2")));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game3", Printed(() => scene.Click("OtherGames3")));
    }

    [Fact]
    public void OutsidePurchaseOwnsTheCarOfTheLastBuyOncePerRaise()
    {
        Scene scene = new Scene("Store");
        scene.Click("Next");
        // Buy on Car2 with no cash still marks Car2 as the car that an outside purchase will own.
        scene.Click("Buy");
        StoreMenu.CarPurchaseSuccesfully = true;
        // Click sends Update, then Update again as the frame; the raised flag makes Car2 owned and
        // is lowered, so it acts once.
        scene.Click("Update");
        Assert.Equal("True", PlayerPrefs.GetString("InCollectionCar2"));
        Assert.False(StoreMenu.CarPurchaseSuccesfully);

        // With the flag down, a further Update must not make the car owned again.
        PlayerPrefs.SetString("InCollectionCar2", "");
        scene.Click("Update");
        Assert.Equal("", PlayerPrefs.GetString("InCollectionCar2"));
    }
}
