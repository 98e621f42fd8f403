using System;
using System.Linq;
using PlayFab;
using PlayFab.ClientModels;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ESportTests
{
    /// <summary>A new player who also has the other three characters and the given e-sports tickets.</summary>
    static PlayerDataModel NewPlayer(int tickets, bool reviveAarav = true)
    {
        Engine.StartGame();
        PlayerDataModel data = PlayerData.Instance.DataModel;
        foreach (string id in new[] { "MIA_GUARD", "LEO_DJ", "ZOE_COURIER" })
            data.Characters.Characters.Add(new CharacterModel { ID = id });
        data.Characters.Characters[0].Dead = !reviveAarav;
        data.Tickets.Tickets["ESport_1"] = tickets;
        return data;
    }

    /// <summary>The tab's prefab over the city map.</summary>
    static ESportTabElement OpenTab()
    {
        ESportTabElement tab = UnityEngine.Object.Instantiate(Resources.Load<ESportTabElement>("Panels/ESportTabElement"));
        tab.Show(ScreenController.Instance.GetTop());
        return tab;
    }

    static SelectCharacterCardItem Card(ESportTabElement tab, int slot) => Engine.Field<SelectCharacterCardItem[]>(tab, "selectCharacterCardItem")[slot];

    /// <summary>Taps a slot and, in the selector, the character of that name.</summary>
    static void Pick(ESportTabElement tab, int slot, string id)
    {
        Card(tab, slot).OnCardClick();
        ActorSelectPanel selector = ScreenController.Instance.GetExistPanel<ActorSelectPanel>();
        selector.OnCharacterClick(Array.IndexOf(Engine.Field<TextMeshProUGUI>(selector, "charactersLabel").text.Split('\n'), id));
    }

    static ESportTabElement OpenTabWithSquad(params string[] ids)
    {
        ESportTabElement tab = OpenTab();
        for (int i = 0; i < ids.Length; i++) Pick(tab, i, ids[i]);
        return tab;
    }

    static string Bonus(ESportTabElement tab) => Engine.Field<TextMeshProUGUI>(Engine.Field<SelectSquadBonusElement>(tab, "selectSquadBonusElement"), "selectedLabel").text;

    static ConfirmPopupPanel Popup() => Assert.IsType<ConfirmPopupPanel>(ScreenController.Instance.GetTop());

    /// <summary>Closes the game and starts Main again with what was saved.</summary>
    static void Restart()
    {
        Engine.Clear();
        PlayerPrefs.Reload();
        SceneManager.LoadSceneAsync("Main", LoadSceneMode.Single);
        Engine.Steps(2);
    }

    static ESportsRecord Record() => PlayerData.Instance.DataModel.ESports.EsportsRecords.Single();

    [Fact]
    public void SquadPlaysATournamentAcrossRestartsAndCollectsItsRewards()
    {
        NewPlayer(tickets: 1);
        ESportTabElement tab = OpenTab();
        Assert.Equal("1", Engine.Field<TextMeshProUGUI>(tab, "ticketPriceText").text);
        Pick(tab, 0, "MIA_GUARD");
        Assert.Equal("", Bonus(tab));
        Pick(tab, 1, "LEO_DJ");
        Assert.Equal("STREET_GANG +20%", Bonus(tab));
        Pick(tab, 2, "AARAV_BARISTA");
        Pick(tab, 3, "ZOE_COURIER");
        Engine.Field<SelectSquadBonusElement>(tab, "selectSquadBonusElement").OnBonusClick(1);
        Assert.Equal("CAFE_CREW +10%", Bonus(tab));

        tab.OnStartESportBattleClick();
        Engine.Steps(1);
        Assert.Equal(EsportState.InProcess, tab.State);
        Assert.Equal(0, PlayerData.Instance.DataModel.Tickets.GetTicketsCount("ESport_1"));
        Assert.StartsWith("59m ", Engine.Field<TextMeshProUGUI>(tab, "timeLeftText").text);
        Assert.Equal("120 coins 0 gems", Engine.Field<TextMeshProUGUI>(tab, "speedupPriceLabel").text);

        Restart();
        tab = OpenTab();
        Engine.Steps(1);
        Assert.Equal(EsportState.InProcess, tab.State);
        Assert.True(tab.SpeedupButton.gameObject.activeSelf);
        Assert.Equal("AARAV_BARISTA", Engine.Field<TextMeshProUGUI>(Card(tab, 2), "nameLabel").text);

        Record().endsAt = TimeUtil.TimeToLong(TimeUtil.UtcNow.AddSeconds(-1)); // the hour passes while the game is closed
        PlayerData.Instance.SaveAll();
        Restart();
        tab = OpenTab();
        Assert.Equal(EsportState.ReadyToComplite, tab.State);
        int events = PlayFabClientAPI.Events.Count;
        Assert.True(tab.CollectButton.gameObject.activeSelf);
        tab.OnCollectButtonClick();

        ESportRewardPanel reward = Assert.IsType<ESportRewardPanel>(ScreenController.Instance.GetTop());
        Assert.Equal("10", Engine.Field<TextMeshProUGUI>(reward, "ratingLabel").text);
        Assert.Equal("1/1", Engine.Field<TextMeshProUGUI>(reward, "roundsLabel").text);
        PlayerPrefs.Reload();
        PlayerData.Instance.Load();
        PlayerDataModel data = PlayerData.Instance.DataModel;
        Assert.Equal(10, data.TournamentPoints["ESport_1"]);
        Assert.Equal(600, data.Cash.Coins);
        Assert.Equal(12, data.Cash.Gems);
        Assert.Equal(1, data.Tickets.GetTicketsCount("ESport_1"));
        Assert.Equal(0, Record().endsAt);
        foreach (string period in new[] { "_AllTime", "_Daily", "_Weekly" })
            Assert.Equal(10, PlayFabClientAPI.Statistics["ESport_1" + period]);
        WriteClientPlayerEventRequest end = Assert.Single(PlayFabClientAPI.Events.Skip(events));
        Assert.Equal("eSport_end", end.EventName);
        Assert.Equal(512, end.Body["SquadPower"]);
        Assert.Equal(1, end.Body["RoundsWon"]);
        Assert.Equal(1, end.Body["eSportsTicketsAwarded"]);
        Assert.Equal(data.Parcels.Count, end.Body["ParcelsAwarded"]);
        Assert.Equal(EsportState.SetupEsport, tab.State);
        Assert.True(tab.StartButtonGO.activeSelf);
    }

    [Fact]
    public void StartIsRefusedForAShortSquadADeadMemberAndTooFewTickets()
    {
        PlayerDataModel data = NewPlayer(tickets: 0, reviveAarav: false);
        ESportTabElement tab = OpenTabWithSquad("AARAV_BARISTA", "MIA_GUARD", "LEO_DJ");
        tab.OnStartESportBattleClick();
        Assert.Equal("A squad needs 4 members.", Popup().Description);
        Popup().OnOk();

        Pick(tab, 3, "ZOE_COURIER");
        tab.OnStartESportBattleClick();
        Assert.Equal(LocalizationProvider.GetString(StringKey.SQUADIES_DEAD), Popup().Description);
        Popup().OnOk();

        data.Tickets.Tickets[InventoryManager.DEATH_TICKET_TYPE] = 1;
        Card(tab, 0).OnDeathTicketClick();
        Assert.False(data.Characters.Characters[0].IsDead());
        Assert.Equal(0, data.Tickets.GetTicketsCount(InventoryManager.DEATH_TICKET_TYPE));
        tab.OnStartESportBattleClick();
        Assert.Equal(LocalizationProvider.GetString(StringKey.ESPORT_MIN_TICKETS), Popup().Description);
        Popup().OnOk();
        Assert.IsType<ShopPanel>(ScreenController.Instance.GetTop());
        Assert.Equal(EsportState.SetupEsport, tab.State);
        Assert.Equal(0, Record().endsAt);
    }

    [Fact]
    public void ADeadCharacterStaysDeadWithoutADeathTicketAndTheInventoryRevivesWithOne()
    {
        PlayerDataModel data = NewPlayer(tickets: 1, reviveAarav: false);
        CharacterModel aarav = data.Characters.Characters[0];
        ESportTabElement tab = OpenTabWithSquad("AARAV_BARISTA");
        Card(tab, 0).OnDeathTicketClick();
        Assert.True(aarav.IsDead());

        ScreenController.Instance.GetExistPanel<CityMapPanel>().OnInventoryButtonClicked();
        Engine.Field<ArenaCharacterView[]>(ScreenController.Instance.GetTop(), "characterViews")[0].OnCharacterClick();
        SelectCharacterPanel selected = ScreenController.Instance.GetExistPanel<SelectCharacterPanel>();
        selected.OnUseDeathTicketButtonClick();
        ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>().OnTicketButtonClick();
        Engine.Steps(1);
        Assert.True(aarav.IsDead());
        Assert.True(selected.ResurectButtonGo.activeSelf);
        Assert.Null(ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>());

        data.Tickets.Tickets[InventoryManager.DEATH_TICKET_TYPE] = 2;
        selected.OnUseDeathTicketButtonClick();
        ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>().OnTicketButtonClick();
        Engine.Steps(1);
        Assert.False(aarav.IsDead());
        Assert.False(selected.ResurectButtonGo.activeSelf);
        Assert.Equal(1, data.Tickets.GetTicketsCount(InventoryManager.DEATH_TICKET_TYPE));
        Assert.Null(ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>());
    }

    [Fact]
    public void SpeedupWithoutEnoughCoinsOffersTheShopOrGems()
    {
        PlayerDataModel data = NewPlayer(tickets: 1);
        ESportTabElement tab = OpenTabWithSquad("AARAV_BARISTA", "MIA_GUARD", "LEO_DJ", "ZOE_COURIER");
        tab.OnStartESportBattleClick();

        data.Cash.Coins = 0;
        tab.OnSpeedupButton();
        Assert.Equal("You need 120 coins 0 gems more.", Popup().Description);
        Popup().OnOk();
        ShopPanel shop = Assert.IsType<ShopPanel>(ScreenController.Instance.GetTop());
        Assert.True(Engine.Field<GameObject>(shop, "goodiesTab").activeSelf);
        shop.Close();
        Assert.Equal(EsportState.InProcess, tab.State);

        data.Cash.Coins = 50;
        tab.OnSpeedupButton();
        Assert.Equal("You have 50 coins 10 gems and need 70 coins 0 gems more.", Popup().Description);
        Popup().OnOk();
        Assert.IsType<ESportRewardPanel>(ScreenController.Instance.GetTop());
        Assert.Equal(100, data.Cash.Coins); // 50 paid, 100 won
        Assert.Equal(10 - 7 + 2, data.Cash.Gems);
        Assert.Equal(EsportState.SetupEsport, tab.State);
    }

    [Fact]
    public void OfflineShowsTheNoConnectionPopupAndKeepsEverything()
    {
        PlayerDataModel data = NewPlayer(tickets: 1);
        ESportTabElement tab = OpenTabWithSquad("AARAV_BARISTA", "MIA_GUARD", "LEO_DJ", "ZOE_COURIER");
        string noConnection = LocalizationProvider.GetString(StringKey.ESPORT_NO_INTERNET_DESCRIPTION);
        try
        {
            PlayFabSettings.Offline = true;
            tab.OnStartESportBattleClick();
            Assert.Equal(noConnection, Popup().Description);
            Assert.Equal(EsportState.SetupEsport, tab.State);
            Assert.Equal(1, data.Tickets.GetTicketsCount("ESport_1"));
            Assert.True(Engine.Field<UnityEngine.UI.Button>(tab, "startESportButton").interactable);
            Popup().OnOk();

            PlayFabSettings.Offline = false;
            tab.OnStartESportBattleClick();
            int events = PlayFabClientAPI.Events.Count;
            PlayFabSettings.Offline = true;
            tab.OnSpeedupButton();
            Assert.Equal(noConnection, Popup().Description);
            Assert.Equal(events, PlayFabClientAPI.Events.Count);

            Restart();
            data = PlayerData.Instance.DataModel;
            Assert.Equal(500 - 120 + 100, data.Cash.Coins);
            Assert.Equal(10, data.TournamentPoints["ESport_1"]);
            Assert.Equal(1, data.Tickets.GetTicketsCount("ESport_1"));
        }
        finally
        {
            PlayFabSettings.Offline = false;
        }
    }
}
