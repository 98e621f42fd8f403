/*
 * Walks tutorial steps 4 to 6 by tapping whatever the tutorial overlay points at, stepping frames
 * between taps. It then checks the panels, coins, sent PlayFab events and the step saved in
 * PlayerPrefs under tutorial_step. The helpers at the top read the overlay, its target and the
 * AARAV_BARISTA character from the shared singletons, so every assertion sees live state. A
 * finished step saves the name of the next step, and the last step saves an empty string.
 */
using System.Linq;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Null when no overlay is open, which the tests use to see that a step has ended or paused.
    /// </summary>
    static TutorialPanel Overlay => ScreenController.Instance.GetExistPanel<TutorialPanel>();
    /// <summary>
    /// Reads the overlay's private target field. It is null while the overlay waits without
    /// pointing at anything.
    /// </summary>
    static GameObject Target => Engine.Field<GameObject>(Overlay, "target");
    static CharacterModel Aarav => PlayerData.Instance.DataModel.Characters.GetCharacterById("AARAV_BARISTA");
    /// <summary>
    /// Falls back to null when nothing was saved, which differs from the empty string saved after
    /// step 6.
    /// </summary>
    static string SavedStep => PlayerPrefs.GetString("tutorial_step", null);
    static bool EventSent(string name) => PlayFab.PlayFabClientAPI.Events.Any(e => e.EventName == name);

    /// <summary>The player's press on what the overlay points at.</summary>
    static void Tap(int times = 1)
    {
        // Each tap gets its own frame, so the step can move its target before the next tap.
        for (int i = 0; i < times; i++)
        {
            Overlay.OnClick();
            Engine.Steps(1);
        }
    }

    static void StartGameIn(BaseTutorialStep step)
    {
        Engine.StartGame();
        // Events are cleared after start-up and before the step begins, so only events the step
        // sends are counted.
        PlayFab.PlayFabClientAPI.Events.Clear();
        TutorialManager.StartTutorial(step);
    }

    [Fact]
    public void Step4OpensTheParcelAndStartsStep5()
    {
        Engine.StartGame();
        ParcelOpenPanel parcel = ScreenController.Instance.Show<ParcelOpenPanel>(false);
        TutorialManager.StartTutorial(new TutorialStep4());
        // While step 4 runs, the parcel panel's back button is hidden and the first target is the
        // open-parcel button.
        Assert.False(parcel.backButtonGO.activeSelf);
        Assert.Same(parcel.openParcelButton.gameObject, Target);

        // Three taps open the parcel. This gives 100 coins on top of the starting 500 and a reward
        // panel whose OK is disabled. The overlay is gone until the reward panel closes within 70
        // frames.
        Tap(3);
        ActorDublicatePanel reward = ScreenController.Instance.GetExistPanel<ActorDublicatePanel>();
        Assert.False(reward.OkButton.interactable);
        Assert.Equal(600, PlayerData.Instance.DataModel.Cash.Coins);
        Assert.Null(Overlay);
        Engine.Steps(70);
        Assert.Null(ScreenController.Instance.GetExistPanel<ActorDublicatePanel>());

        // The next tap brings back the back button as the target. Pressing it closes the parcel
        // panel, points the overlay at home and saves step 5.
        Tap();
        Assert.True(parcel.backButtonGO.activeSelf);
        Assert.Same(parcel.backButtonGO, Target);
        Tap();
        Assert.Null(ScreenController.Instance.GetExistPanel<ParcelOpenPanel>());
        Assert.Same(ScreenController.Instance.GetExistPanel<CityMapPanel>().HomeRect.gameObject, Target);
        Assert.Equal("TutorialStep5", SavedStep);
    }

    [Fact]
    public void Step4WithoutParcelEndsAtOnce()
    {
        // With no parcel panel open, step 4 saves step 5 straight away.
        StartGameIn(new TutorialStep4());
        Assert.Equal("TutorialStep5", SavedStep);
    }

    [Fact]
    public void Step5RevivesWithTheFreeTicketAndStartsStep6()
    {
        StartGameIn(new TutorialStep5());
        // Three taps reach the death-ticket panel for Aarav with its ticket button disabled. One
        // more tap and three frames revive him.
        Tap(3);
        SelectDeathTicketPanel tickets = ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>();
        Assert.False(tickets.TicketButton.enabled);
        Assert.Same(Aarav, tickets.characterModel);
        Tap();
        Engine.Steps(3);
        Assert.False(Aarav.IsDead());
        Assert.True(EventSent("tutorial_revived"));
        // Only the revive event is sent, not the waited one, and exactly one overlay remains for
        // step 6.
        Assert.False(EventSent("tutorial_revive_waited"));
        Assert.Equal("TutorialStep6", SavedStep);
        Assert.Single(ScreenController.Instance.OpenPanels.OfType<TutorialPanel>());
    }

    [Fact]
    public void Step5ClosingThePanelEarlyReturnsToThePick()
    {
        StartGameIn(new TutorialStep5());
        Tap(2);
        // Closing the character pick, or later the ticket panel, sends the overlay back to the
        // actor to select in the inventory.
        ScreenController.Instance.GetExistPanel<SelectCharacterPanel>().CloseByInputButton();
        Engine.Steps(3);
        Assert.Same(ScreenController.Instance.GetExistPanel<CharacterInventoryPanel>().CorrectActorToSelect.gameObject, Target);

        Tap(2);
        ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>().CloseByInputButton();
        Engine.Steps(3);
        Assert.Same(ScreenController.Instance.GetExistPanel<CharacterInventoryPanel>().CorrectActorToSelect.gameObject, Target);

        Tap(3);
        Engine.Steps(3);
        Assert.False(Aarav.IsDead());
        Assert.Equal("TutorialStep6", SavedStep);
        Assert.Single(ScreenController.Instance.OpenPanels.OfType<TutorialPanel>());
    }

    [Fact]
    public void Step5EndsOnceWhenTheCharacterLivesWhateverRevivedIt()
    {
        StartGameIn(new TutorialStep5());
        Tap(2);
        // Reviving Aarav outside the tutorial also ends step 5. The pick panel closes,
        // tutorial_revive_waited is sent once and step 6 is saved, and its overlay waits with no
        // target until the next tap points at home.
        Aarav.Resurrect();
        Engine.Steps(3);
        Assert.Null(ScreenController.Instance.GetExistPanel<SelectCharacterPanel>());
        Assert.Single(PlayFab.PlayFabClientAPI.Events, e => e.EventName == "tutorial_revive_waited");
        Assert.Equal("TutorialStep6", SavedStep);
        Assert.Single(ScreenController.Instance.OpenPanels.OfType<TutorialPanel>());
        Assert.Null(Target);
        Tap();
        Assert.Same(ScreenController.Instance.GetExistPanel<CityMapPanel>().HomeRect.gameObject, Target);
        Assert.False(EventSent("tutorial_revived"));

        // If Aarav is already alive when step 5 starts, it saves step 6 at once without opening
        // the inventory.
        Engine.StartGame();
        Aarav.Resurrect();
        TutorialManager.StartTutorial(new TutorialStep5());
        Assert.Equal("TutorialStep6", SavedStep);
        Assert.Null(ScreenController.Instance.GetExistPanel<CharacterInventoryPanel>());
    }

    [Fact]
    public void Step6UpgradesTheCharacterForItsCoins()
    {
        Engine.StartGame();
        Aarav.Resurrect();
        PlayFab.PlayFabClientAPI.Events.Clear();
        TutorialManager.StartTutorial(new TutorialStep6());
        // Nine taps lead to the upgrade button, and confirming spends 100 of the 500 coins to
        // raise Aarav from level 1 to 2.
        Tap(9);
        Assert.Same(ScreenController.Instance.GetExistPanel<CharacterDetailInfoPanel>().UpgradeButtonGO, Target);
        Tap();
        Assert.Same(ScreenController.Instance.GetExistPanel<ConfirmPopupPanel>().ButtonOK, Target);
        Tap();
        Assert.Equal(2, Aarav.Level);
        Assert.Equal(400, PlayerData.Instance.DataModel.Cash.Coins);
        Assert.True(EventSent("tutorial_upgraded"));
        // A final tap closes the overlay, and the saved step becomes the empty string.
        Tap();
        Assert.Null(Overlay);
        Assert.Equal(string.Empty, SavedStep);
    }

    [Fact]
    public void Step6IsSkippedAboveLevel1()
    {
        Engine.StartGame();
        // Above level 1, step 6 opens no overlay and saves the empty step at once.
        Aarav.Level = 2;
        TutorialManager.StartTutorial(new TutorialStep6());
        Assert.Null(Overlay);
        Assert.Equal(string.Empty, SavedStep);
    }

    [Fact]
    public void SavedStepIsResumedWhenTheGameStartsAgain()
    {
        StartGameIn(new TutorialStep5());
        Tap();
        // After Main reloads, no inventory panel is open and the overlay points at the city map's
        // home.
        SceneManager.LoadSceneAsync("Main", LoadSceneMode.Single);
        Engine.Steps(3);
        Assert.Null(ScreenController.Instance.GetExistPanel<CharacterInventoryPanel>());
        Assert.Same(ScreenController.Instance.GetExistPanel<CityMapPanel>().HomeRect.gameObject, Target);
    }
}
