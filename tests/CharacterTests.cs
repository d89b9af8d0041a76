/*
 * Drives the character-select screen by clicks and frame waits, checking what each browsed figure
 * shows and what buying it changes. A second launch() inside a test resets the scene and statics
 * but keeps the prefs file, so it checks which unlocks last. Tokens sit under the currency pref
 * and unlocks under per-figure locked keys.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using theWalk;
using Xunit;

public class CharacterTests : Game
{
    [Fact]
    public void BrowsingWrapsAroundAndALockedFigureDimsTheLightAndBlocksStart()
    {
        theSceneScripts s = launchKnownPlayer();
        toCharacterSelect();
        Assert.Equal("Walker", text("characterName"));
        // One step left from Walker wraps around to the last figure, Giant.
        Scene.click("changeCharacterLeft");
        Assert.Equal("Giant", text("characterName"));
        Assert.Equal("Heavy and slow, the wind hardly moves him.", text("characterInfo"));
        // A locked figure dims the spotlight to 0.2 and shows the buy button, while Walker brings
        // it back to 0.7.
        Assert.Equal(0.2f, s.spotLight.intensity);
        Assert.True(shown("buyCharCurrency"));
        // Pressing start on a locked figure leaves the play menu up and gamePlay false.
        Scene.click("startGameButton");
        Scene.wait(60);
        Assert.True(shown("playMenu"));
        Assert.False(s.gamePlay);
        Scene.click("changeCharacterRight");
        Assert.Equal("Walker", text("characterName"));
        Assert.Equal(0.7f, s.spotLight.intensity);
        Assert.False(shown("buyCharCurrency"));
    }

    [Fact]
    public void BuyingWithTokensLowersTheBalanceAndTheUnlockLasts()
    {
        // 300 tokens cover Dasher's price of 250, leaving 50.
        PlayerPrefs.SetInt("currency", 300);
        launchKnownPlayer();
        toCharacterSelect();
        Scene.click("changeCharacterRight");
        Scene.click("buyCharCurrency");
        Assert.Equal("Unlock this figure for tokens: 250", text("buyWithCurrency/Text"));
        Scene.click("buyWithCurrency/Button");
        Assert.Equal(50, PlayerPrefs.GetInt("currency"));
        Assert.Equal("50", text("currencyTxt"));
        Assert.False(shown("buyCharCurrency"));

        // Prefs survive the relaunch, so Dasher stays unlocked.
        theSceneScripts s = launch();
        toCharacterSelect();
        Scene.click("changeCharacterRight");
        Assert.Equal("Dasher", text("characterName"));
        Assert.True(s.startGameButton.GetComponent<Button>().enabled);
    }

    [Fact]
    public void WithTooFewTokensTheStoreOfferEndsUnpaidUnlessPaidAndRestoreRestoresNothing()
    {
        theSceneScripts s = launchKnownPlayer();
        Scene.click("restoreButton");
        toCharacterSelect();
        Scene.click("changeCharacterRight");
        Scene.click("buyCharCurrency");
        Assert.Equal("Not enough tokens. Unlock it in the store for 0.99 USD?", text("buyFromMarket/Text"));
        // The store offer closes unpaid: 2locked stays 0 and start stays disabled until the
        // payment itself arrives.
        Scene.click("buyFromMarket/Button");
        Assert.False(shown("buyFromMarket"));
        Assert.Equal(0, PlayerPrefs.GetInt("2locked"));
        Assert.False(s.startGameButton.GetComponent<Button>().enabled);

        // Paying for character2 unlocks the figure and enables start without a relaunch.
        StandInStore.Pay("character2");
        Assert.Equal(1, PlayerPrefs.GetInt("2locked"));
        Assert.True(s.startGameButton.GetComponent<Button>().enabled);

        // When the store is unavailable, the offer becomes a plain Back button that unlocks
        // nothing.
        StandInStore.unavailable = true;
        launch();
        toCharacterSelect();
        Scene.click("changeCharacterLeft");
        Scene.click("buyCharCurrency");
        Assert.Equal("Not enough tokens. Walk more to earn them.", text("buyFromMarket/Text"));
        Assert.Equal("Back", text("buyFromMarket/Button/Text"));
        Scene.click("buyFromMarket/Button");
        Assert.False(shown("buyFromMarket") || shown("buyCheckMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("3locked") + PlayerPrefs.GetInt("4locked") + PlayerPrefs.GetInt("5locked"));
    }
}
