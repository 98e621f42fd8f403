/*
 * Drives startup, popups, the Return and Escape keys, the HUD data reload and the font slider
 * through a stepped engine, then checks the panels, private fields and shared singletons that
 * result. Each test sets its own starting state with Engine.StartGame or Engine.Clear and moves
 * time forward with Engine.Steps. Private fields are read and written by name through
 * Engine.Field, so renaming a serialized field breaks these tests. Static state such as
 * Input.anyKey, Input.keysDown and the PlayFabSettings values is changed here, and it is set back
 * where later assertions depend on it.
 */
using PlayFab;
using PlayFab.ClientModels;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroVideoEndLoadsMainWhichShowsTheCityMap()
    {
        // StartGame(10) stops while the intro panel is still up and before any MainController
        // exists. The 90 steps that follow carry the game past the end of the video.
        Engine.StartGame(10);
        Assert.NotNull(Object.FindObjectOfType<IntroductionPanel>());
        Assert.Null(Object.FindObjectOfType<MainController>());
        Engine.Steps(90);
        Assert.Null(Object.FindObjectOfType<IntroductionPanel>());
        Assert.IsType<CityMapPanel>(ScreenController.Instance.GetTop());
        // Reaching the city map also means the login has finished and the player data holds the
        // default name.
        Assert.True(AccountManager.UserLogedIn);
        Assert.Equal("Player", PlayerData.Instance.DataModel.Name);
    }

    [Fact]
    public void HeldKeyLoadsMainOnceAndNoVideoLoadsAtOnce()
    {
        Engine.Clear();
        int loads = 0;
        // Counts every load of Main, so the test can tell one load from repeated loads while a key
        // is held for many frames.
        SceneManager.RegisterScene("Main", () => loads++);
        Object.Instantiate(Resources.Load<IntroductionPanel>("Panels/IntroductionPanel"));
        // anyKey stays true for all ten steps, and a count of one shows the panel starts its load
        // only once however long the key is held.
        Input.anyKey = true;
        Engine.Steps(10);
        Input.anyKey = false;
        Assert.Equal(1, loads);

        var noVideo = Object.Instantiate(Resources.Load<IntroductionPanel>("Panels/IntroductionPanel"));
        // With its video player field cleared, the panel loads Main within two steps without
        // waiting for a key.
        Engine.WithFields(noVideo, ("videoPlayer", null));
        Engine.Steps(2);
        Assert.Equal(2, loads);

        // A key held while that load runs starts no second one.
        Engine.WithFields(Object.Instantiate(Resources.Load<IntroductionPanel>("Panels/IntroductionPanel")), ("videoPlayer", null));
        Input.anyKey = true;
        Engine.Steps(2);
        Input.anyKey = false;
        Assert.Equal(3, loads);
    }

    [Fact]
    public void PopupsHandOnTrimmedTextAndClose()
    {
        Engine.StartGame();
        bool confirmed = false;
        ConfirmPopupPanel confirm = MainController.ShowConfirmPopup("title", "text", () => confirmed = true);
        // A confirm popup has no cancel button, and OnOk runs the callback and closes the popup,
        // which leaves the city map on top.
        Assert.False(Engine.Field<GameObject>(confirm, "buttonCancel").activeSelf);
        confirm.OnOk();
        Assert.True(confirmed);
        Assert.IsType<CityMapPanel>(ScreenController.Instance.GetTop());

        string given = null;
        // With no cancel callback given, the close button is shown and the cancel button is
        // hidden.
        InputPopupPanel input = ScreenController.Instance.Show<InputPopupPanel>(false).Init("name", "text", "hint", text => given = text, "OK");
        Assert.True(Engine.Field<GameObject>(input, "buttonClose").activeSelf);
        Assert.False(Engine.Field<GameObject>(input, "buttonCancel").activeSelf);
        // The submitted text is trimmed, so "  Ann  " reaches the callback as "Ann", and
        // submitting also closes the popup.
        Engine.Field<TMP_InputField>(input, "inputFiled").text = "  Ann  ";
        input.OnEnterDown();
        Assert.Equal("Ann", given);
        Assert.Null(ScreenController.Instance.GetExistPanel<InputPopupPanel>());

        bool cancelled = false;
        // Passing a cancel callback and its label swaps the buttons: cancel is shown and close is
        // hidden.
        input = ScreenController.Instance.Show<InputPopupPanel>(false).Init("name", "text", "hint", text => given = text, "OK", () => cancelled = true, "No");
        Assert.False(Engine.Field<GameObject>(input, "buttonClose").activeSelf);
        Assert.True(Engine.Field<GameObject>(input, "buttonCancel").activeSelf);
        // OK with the field left untouched hands "" to the submit callback and does not run the
        // cancel callback.
        input.OnOk();
        Assert.Equal("", given);
        Assert.False(cancelled);
    }

    /// <summary>
    /// Queues one key press and advances exactly one frame so the key handler sees it.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        Engine.Steps(1);
    }

    [Fact]
    public void EnterConfirmsTheTopPanelAndTheBackKeyClosesItUnlessItStays()
    {
        Engine.StartGame();
        string given = null;
        InputPopupPanel input = ScreenController.Instance.Show<InputPopupPanel>(false).Init("name", "text", "hint", text => given = text, "OK");
        Engine.Field<TMP_InputField>(input, "inputFiled").text = " Ann ";
        // Return acts like OK on the top popup: the trimmed text is handed on and the popup
        // closes.
        Press(KeyCode.Return);
        Assert.Equal("Ann", given);
        Assert.Null(ScreenController.Instance.GetExistPanel<InputPopupPanel>());

        Press(KeyCode.Escape);
        Assert.IsType<CityMapPanel>(ScreenController.Instance.GetTop());
        MainController.ShowConfirmPopup("title", "text", () => { });
        // Escape closes the confirm popup, but on the city map, the HUD or the tutorial overlay it
        // leaves that panel on top.
        Press(KeyCode.Escape);
        Assert.IsType<CityMapPanel>(ScreenController.Instance.GetTop());
        ScreenController.Instance.Show<HUDPanel>(false);
        Press(KeyCode.Escape);
        Assert.IsType<HUDPanel>(ScreenController.Instance.GetTop());
        TutorialManager.StartTutorial(new TutorialStep5());
        Press(KeyCode.Escape);
        Assert.IsType<TutorialPanel>(ScreenController.Instance.GetTop());
    }

    /// <summary>The HUD's reload, with the server's title data read from the given JSON.</summary>
    static void ReloadWith(HUDPanel hud, string titleData)
    {
        // Points the title data at a temporary file holding the given JSON. The old path is
        // restored in finally, so a reload that throws does not leave later tests reading the
        // temporary file.
        string settings = PlayFabSettings.TitleDataPath;
        PlayFabSettings.TitleDataPath = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(PlayFabSettings.TitleDataPath, titleData);
        try
        {
            hud.OnReloadDataButton();
        }
        finally
        {
            PlayFabSettings.TitleDataPath = settings;
        }
    }

    [Fact]
    public void HudReloadReportsEachSectionAndFailures()
    {
        Engine.StartGame();
        HUDPanel hud = ScreenController.Instance.Show<HUDPanel>(false);
        // A fresh game shows 500 coins and the player's access token on the HUD.
        Assert.Equal("Coins:500", Engine.Field<TextMeshProUGUI>(hud, "coinsCountText").text);
        Assert.Equal(PlayerData.Instance.DataModel.AccessToken, Engine.Field<TextMeshProUGUI>(hud, "accountToken").text);
        TextMeshProUGUI info = Engine.Field<TextMeshProUGUI>(hud, "infoLabel");
        // With the default title data every section parses, so the label holds only the header and
        // DONE!.
        hud.OnReloadDataButton();
        Assert.Equal("parsing:\nDONE!\n", info.text);

        // A bad squads section is reported and parsing still goes on to DONE!, while the empty
        // abilities array leaves no abilities.
        ReloadWith(hud, "{\"squads\": \"bad\", \"abilities\": []}");
        Assert.StartsWith("parsing:\nfailed to parse squads\n", info.text);
        Assert.EndsWith("DONE!\n", info.text);
        Assert.Empty(SettingsProvider.Instance.Abilities);

        // In offline mode the settings fetch fails, and the label reports that failure instead of
        // any parsing.
        PlayFabSettings.Offline = true;
        hud.OnReloadDataButton();
        Assert.StartsWith("failed to get setitngs", info.text);

        // Starting offline leaves the user logged out, and the reload then reports only the login
        // failure.
        Engine.StartGame(offline: true);
        Assert.False(AccountManager.UserLogedIn);
        hud = ScreenController.Instance.Show<HUDPanel>(false);
        hud.OnReloadDataButton();
        Assert.Equal("login failed", Engine.Field<TextMeshProUGUI>(hud, "infoLabel").text);
        // Offline is static, so it is reset here for the tests that follow.
        PlayFabSettings.Offline = false;
    }

    [Fact]
    public void HudReloadKeepsTheActorsAndAbilitiesOfAFailedSection()
    {
        Engine.StartGame();
        int abilities = SettingsProvider.Instance.Abilities.Count;
        // When both abilities and actors fail to parse, the earlier abilities and the four loaded
        // actors are kept.
        ReloadWith(ScreenController.Instance.Show<HUDPanel>(false), "{\"abilities\": \"bad\", \"actors\": \"bad\"}");
        Assert.Equal(abilities, SettingsProvider.Instance.Abilities.Count);
        Assert.Equal(4, SettingsProvider.Instance.Actors.Count);
        Assert.NotNull(SettingsProvider.Instance.FindActor("AARAV_BARISTA"));
    }

    [Fact]
    public void FontSliderSetsEveryLabelSize()
    {
        var panel = Object.Instantiate(Resources.Load<FontTestPanel>("Panels/FontTestPanel"));
        Engine.Field<UnityEngine.UI.Slider>(panel, "slider").value = 20;
        // Called directly after the value is set, it must copy 20 to the fontSize of every label
        // in fontList.
        panel.OnChangeSliderValue();
        Assert.All(Engine.Field<System.Collections.Generic.List<TextMeshProUGUI>>(panel, "fontList"), label => Assert.Equal(20, label.fontSize));
    }
}
