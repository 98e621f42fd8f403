/*
 * Runs one e-sports tournament slot from setup through reward collection. Show calls Init, which
 * loads the tournament settings and restores any saved squad or running tournament from the
 * player's ESports record. Selection changes go through RefreshLastSelected, which saves them only
 * during setup, and then UpdateUI. The State setter drives which button is shown, while Update
 * ticks the countdown and the speedup price. Collecting or speeding up ends in CompliteTournament,
 * which grants rewards, posts leaderboard stats and an analytics event, and resets the tab to
 * setup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using TMPro;
using System;
using PlayFab.ClientModels;

public class ESportTabElement : BaseTabPanel
{
    [SerializeField]
    string tournamentID;
    [SerializeField]
    SelectCharacterCardItem[] selectCharacterCardItem;
    [SerializeField]
    SelectSquadBonusElement selectSquadBonusElement;
    [SerializeField]
    Button startESportButton;
	[SerializeField]
	Button speedupESportButton;
	[SerializeField]
	Button collectESportButton;
	[SerializeField]
	TextMeshProUGUI ticketPriceText;
	[SerializeField]
	TextMeshProUGUI speedupPriceLabel;
	[SerializeField]
	GameObject timeLeftObject;
	[SerializeField]
	TextMeshProUGUI timeLeftText;
	[SerializeField]
	GridLayoutGroup gridLayoutGroup;

	/// <summary>
	/// Local end time of the running tournament. It is restored from the saved record in Init and
	/// set on start. Update compares it with TimeUtil.UtcNow.
	/// </summary>
	private DateTime timeEnd = DateTime.MinValue; 
	private ESportTournamentModel model;
	private List<CharacterModel> selectedCharacters = new List<CharacterModel>();
	/// <summary>
	/// Bonus object that FindSelectedSquadBonusMatchByID picked from matchedSquadBonus. It stays
	/// null when no compatible bonus exists.
	/// </summary>
	private SquadBonusMatchModel selectedSuqadBonus;
	private string squadBonusMatchId;
	private List<SquadBonusMatchModel> matchedSquadBonus;

	public GameObject StartButtonGO 
	{
		get { return startESportButton.gameObject; }
	}

	public Button SpeedupButton 
	{
		get { return speedupESportButton; }
	}
	public Button CollectButton 
	{
		get { return collectESportButton; }
	}

	/// <summary>
	/// Setting State shows the countdown object only in InProcess and then refreshes the buttons.
	/// UpdateButtonsState reads model, so in every state except NotInited the model must already be
	/// loaded.
	/// </summary>
	public EsportState _state = EsportState.NotInited;
	public EsportState State {
		get { return _state; }
		set { 
			_state = value;
			switch (_state) {
			case EsportState.SetupEsport:
				timeLeftObject.SetActive (false);
				UpdateButtonsState ();

				break;
			case EsportState.InProcess:
				timeLeftObject.SetActive (true);
				UpdateButtonsState ();
				break;
			case EsportState.ReadyToComplite:
				timeLeftObject.SetActive (false);
				UpdateButtonsState ();
				break;
			case EsportState.NotInited:
			default:
				timeLeftObject.SetActive (false);
				UpdateButtonsState ();
				break;
			}
	
		}

	}

	public override void Show (BasePanel _owner)
	{
		base.Show (_owner);
		Init ();
	}

	public void Init ()
	{
		// If the id is missing from the settings, the owner panel closes and an unavailable popup
		// shows instead of the tab.
		model = SettingsProvider.Instance.ESportCollection.FindESportTournamentModel (tournamentID);
		if (model == null) {
			Logger.Log (LogMode.Error, LoggerLogType.Settings, "no TournamentModel with id ", tournamentID);
			owner.Close ();
			MainController.ShowConfirmPopup (StringKey.ESPORT_UNAVAIABLE_TITLE, StringKey.ESPORT_UNAVAIABLE_DESCRIPTION);

			return;
		}
		// State is set to SetupEsport before restoring the record, so the card callbacks and the
		// later SetModels call work in setup mode unless the record shows a running tournament.
		State = EsportState.SetupEsport;
		for (int index = 0; index < selectCharacterCardItem.Length; index++) {
			SelectCharacterCardItem item = selectCharacterCardItem [index];
			item.InitElement (OnChangeSquadMember, OnUseDeathTicket);	
		}
		ticketPriceText.text = model.TicketCountRequiredPerLanch.ToString ();
		selectedCharacters.Clear ();
		squadBonusMatchId = string.Empty;
		PlayerData.Instance.DataModel.ESports.ResetSelectedCharacters (model.ID);
		ESportsRecord record = PlayerData.Instance.DataModel.ESports.EsportsRecords.Find (esport => esport.ID.Equals (model.ID));
		if (record != null) {
			// A non-zero endsAt means a tournament was started. If its end has passed, the tab
			// opens ready to collect. Otherwise the countdown resumes.
			if (record.endsAt != 0) {
				// has nonexpired tournament
				timeEnd = TimeUtil.LongToTime (record.endsAt);
				State = timeEnd > TimeUtil.UtcNow ? EsportState.InProcess : EsportState.ReadyToComplite;
				selectedCharacters = record.GetAcotorsModels ();
				squadBonusMatchId = record.selectedSquadBonusMatchId;
				matchedSquadBonus = SettingsProvider.Instance.SquadsBonus.FindAllCompatibleBonusForSquad (selectedCharacters);
				selectedSuqadBonus = record.squadBonus;
			} else {
				// last selected squad
				selectedCharacters = record.GetAcotorsModels ();
				squadBonusMatchId = record.selectedSquadBonusMatchId;
			}
		}
		// In InProcess or ReadyToComplite, RefreshLastSelected does nothing. So a restored running
		// tournament is shown with its saved bonus, which is not saved again.
		SetModels (squadBonusMatchId);
	}

	public void SetModels (string _squadBonusMatchId)
	{
		RefreshLastSelected (selectedCharacters, _squadBonusMatchId);
		UpdateUI ();
	}

	/// <summary>
	/// Opens the character picker for slot memberId, but only during setup.
	/// </summary>
	public void OnChangeSquadMember (int memberId)
	{
		SoundsPlayer.Instance.OnButtonClick ();
		if(State != EsportState.SetupEsport){
			return;
		}
		// Candidates leave out null entries and characters without settings data. They also leave
		// out members already in this squad and characters whose settings ID GetUsedCharacters
		// reports as used by any tournament.
		List<CharacterModel> freeCharacters = new List<CharacterModel> ();
		List<string> charactersSelectedInTournaments = PlayerData.Instance.DataModel.ESports.GetUsedCharacters ();
		foreach (var character in PlayerData.Instance.DataModel.Characters.Characters) {
			if (character == null) {
				continue;
			}
			if(character.SettingsActorModel == null){
				Logger.Log (LogMode.Error, LoggerLogType.Parsing, "dictionary has not actors by ID = ", character.ID);
				continue;
			}
			if (selectedCharacters.Contains (character)) {
				continue;
			}
			if(charactersSelectedInTournaments.Contains(character.SettingsActorModel.ID)){
				continue;
			}
			freeCharacters.Add (character);
		}
		ScreenController.Instance.Show<ActorSelectPanel> (true)
			.InitSelector (model => {
				// A slot beyond the list's end is appended rather than placed at memberId. For
				// example, with one member and memberId 3, the pick lands at index 1.
				if(selectedCharacters.Count <= memberId){
					selectedCharacters.Add (model);
				} else {
					selectedCharacters [memberId] = model;
				}
				// No previous bonus id is passed, so the bonus choice is rebuilt from the new
				// squad's compatible list.
				RefreshLastSelected (selectedCharacters, string.Empty);
				UpdateUI ();},
				freeCharacters,
				GetSelectedListCharacters (selectedCharacters),
				true);
	}

	/// <summary>
	/// Copies the list without null slots. For example, [A, null, B, C] gives three members, which
	/// fails the four-member check.
	/// </summary>
	private List<CharacterModel> GetSelectedListCharacters (List<CharacterModel> _selectedCharacters)
	{
		List<CharacterModel> selected = new List<CharacterModel> ();
		if (_selectedCharacters != null) {
			for (int i = 0; i < _selectedCharacters.Count; i++) {
				if (_selectedCharacters [i] != null) {
					selected.Add (_selectedCharacters [i]);
				}
			}
		}
		return selected;
	}

	private void OnUseDeathTicket (CharacterModel _character, bool videoReduce)
    {
		InventoryManager.RestoreDeathCharacter (_character, videoReduce);
	}

	private void UpdateUI ()
	{
		// Ids of characters already chosen for other tournaments. They mark cards as busy in
		// another battle.
		List<string> usedCharactersIds = PlayerData.Instance.DataModel.ESports.GetSelectedCharacters (true, model.ID);
		for (int i = 0; i < selectCharacterCardItem.Length; i++) {
			// A null card model is passed for each empty slot, so that slot shows as unfilled.
			CharacterCardItemModel card = null;
			if (selectedCharacters.Count > i && selectedCharacters [i] != null) {
				card = new CharacterCardItemModel {
					characterModel = selectedCharacters [i],
					isHighlighted = false,
					isSelectInOtherBattle = usedCharactersIds.Contains (selectedCharacters [i].ID)
				};
			}
			selectCharacterCardItem [i].InvalidateModel (card);

		}


		// Bonus picking is enabled only during setup.
		selectSquadBonusElement.Init ( selectedSuqadBonus, matchedSquadBonus, OnSelectSquadBonusElement, State == EsportState.SetupEsport );
		UpdateButtonsState ();


	}

	void UpdateButtonsState ()
	{
		if (State == EsportState.SetupEsport) {
			startESportButton.gameObject.SetActive (true);
			collectESportButton.gameObject.SetActive (false);
			speedupESportButton.gameObject.SetActive (false);

			int ticketCount = PlayerData.Instance.DataModel.Tickets.GetTicketsCount (model.TicketTypeRequired);
			// Start stays visible during setup, but its look depends on four non-null members,
			// enough tickets of the required type, and no dead member. StartTournament repeats
			// these checks, so a click on the grey button only shows a popup.
			if (GetSelectedListCharacters (selectedCharacters).Count < 4 || ticketCount < model.TicketCountRequiredPerLanch || HasDeadActors()) {
				UIMaterialController.SetGrayscaleMaterial (false, startESportButton.gameObject, true);
			} else {
				// Because Update calls this method every frame during setup, this tutorial check
				// runs every frame while the squad is ready.
				TutorialManager.CheckToStartESportStep2Tutorial ();
				UIMaterialController.SetGrayscaleMaterial (true, startESportButton.gameObject, true);
			}

		} else if (State == EsportState.InProcess) {
			startESportButton.gameObject.SetActive (false);
			collectESportButton.gameObject.SetActive (false);
			speedupESportButton.gameObject.SetActive (true);

		} else if (State == EsportState.ReadyToComplite) {
			startESportButton.gameObject.SetActive (false);
			collectESportButton.gameObject.SetActive (true);
			speedupESportButton.gameObject.SetActive (false);
			UIMaterialController.SetGrayscaleMaterial (true, collectESportButton.gameObject, true);
		} 
	}

	/// <summary>
	/// Recomputes the compatible bonuses and the selected bonus, then saves the squad locally. All
	/// of this happens only during setup.
	/// </summary>
	private void RefreshLastSelected (List<CharacterModel> _selectedCharacters, string _squadBonusMatchId)
	{
		if (State == EsportState.SetupEsport) {
			matchedSquadBonus = SettingsProvider.Instance.SquadsBonus.FindAllCompatibleBonusForSquad (_selectedCharacters);
			squadBonusMatchId = FindSelectedSquadBonusMatchByID (_squadBonusMatchId);
			PlayerData.Instance.DataModel.ESports.SaveTournamentPlayers (model, _selectedCharacters, squadBonusMatchId, selectedSuqadBonus);
			PlayerData.Instance.SaveLocal ();
		} 

	}

	/// <summary>
	/// Picks the bonus with the given id if it is compatible. Otherwise it falls back to the first
	/// compatible one, or to none. For example, with matches [A, B], the id of B selects B. An
	/// unknown id selects A. An empty or null match list clears the selection and returns an empty
	/// string.
	/// </summary>
	private string FindSelectedSquadBonusMatchByID (string _squadBonusMatchId)
	{
		if (matchedSquadBonus != null && matchedSquadBonus.Count > 0 && _squadBonusMatchId != null) {
			for (int i = 0; i < matchedSquadBonus.Count; i++) {
				if (matchedSquadBonus[i].ID.Equals(_squadBonusMatchId)) {
					selectedSuqadBonus = matchedSquadBonus[i];
					return _squadBonusMatchId;
				}
			}
			selectedSuqadBonus =  matchedSquadBonus[0];
			return selectedSuqadBonus.ID;
		} 
		selectedSuqadBonus = null;
		return string.Empty; 
	}

	//method for clicking on squadBonus element
	public void OnSelectSquadBonusElement (SquadBonusMatchModel _selectedElement)
	{         
		RefreshLastSelected (selectedCharacters, _selectedElement.ID);
		UpdateUI ();
	}

	void Update ()
	{
		// During setup, the button state is re-evaluated every frame, so ticket or health changes
		// made elsewhere show up without an explicit refresh.
		if (State == EsportState.SetupEsport) {
			UpdateButtonsState ();
		} else if (State == EsportState.InProcess) {
			// When the countdown reaches zero, the state switches once and the frame's text update
			// is skipped.
			if (timeEnd <= TimeUtil.UtcNow) {
				State = EsportState.ReadyToComplite;
				return;
			} 
			TimeSpan delta = timeEnd - TimeUtil.UtcNow;
			timeLeftText.text = TimeUtil.StringTimeFromTimeSpanShort (delta);
			// The speedup price is recomputed every frame from the remaining time, so it drops as
			// the tournament runs.
			speedupPriceLabel.text = TimeUtil.TimeToCash (delta, model.SpeedupMask).ToString ();
		} 
	}

	/// <summary>
	/// Raises the start ESport battle click event.
	/// </summary>
	public void OnStartESportBattleClick ()
	{
		CheckConectionAndStartTournament ();
	}

	private void CheckConectionAndStartTournament ()
	{
		// The button is disabled while the connection check is pending, so a repeated tap cannot
		// start a second check. Both callbacks enable it again.
		startESportButton.interactable = false;
		PlayfabWrapper.CheckConnection (
			() => {
				startESportButton.interactable = true;
				StartTournament ();
			},
			error => {
				startESportButton.interactable = true;
				AccountManager.ProcessError (error, null, () => {
				});
				MainController.ShowConfirmPopup (StringKey.ESPORT_NO_INTERNET_TITLE, StringKey.ESPORT_NO_INTERNET_DESCRIPTION).AddDescriptionIcon ("icon_desc_no connection");
			});
	}

	private void StartTournament ()
	{
		SoundsPlayer.Instance.OnButtonClick ();
		// The checks run in this order: squad size, then dead members, then tickets. Each failure
		// shows its own popup and stops.
		if ((GetSelectedListCharacters (selectedCharacters).Count) < 4) {
			MainController.ShowConfirmPopup (LocalizationProvider.GetString (StringKey.ESPORT_NOTIFY_TITLE),
				string.Format (LocalizationProvider.GetString (StringKey.ESPORT_MIN_ACTOR), 4));
			return;
		}
		if (HasDeadActors ()) {
			MainController.ShowConfirmPopup (StringKey.ESPORT_NOTIFY_TITLE, StringKey.SQUADIES_DEAD);
			return;
		}
		int ticketCount = PlayerData.Instance.DataModel.Tickets.GetTicketsCount (model.TicketTypeRequired);
		if (ticketCount < model.TicketCountRequiredPerLanch) {
			MainController.ShowConfirmPopup (
				LocalizationProvider.GetString (StringKey.ESPORT_NOTIFY_TITLE),
				LocalizationProvider.GetString (StringKey.ESPORT_MIN_TICKETS),
				() => {
					ScreenController.Instance.Show<ShopPanel> (true);
				},
				LocalizationProvider.GetString (StringKey.GO_TO_SHOP),
				() => {
				},
				LocalizationProvider.GetString (StringKey.CANCEL));
				
			return;
		}
		// Player data records the start and is saved before the local timer is set. The local end
		// time is computed again from DurationOfOneRoundSec, not read back from the record.
		if (State == EsportState.SetupEsport) {
			PlayerData.Instance.DataModel.ESports.StartTournament (model, 1, selectedCharacters, squadBonusMatchId,selectedSuqadBonus);
			PlayerData.Instance.SaveAll ();
			State = EsportState.InProcess;
			timeEnd = TimeUtil.UtcNow.AddSeconds (model.DurationOfOneRoundSec);
		}
	
	}

	// ESPORT Tutorial

	public void StartEsportTutorial(){
		// The tutorial run touches no player data. It only shows a 60-second countdown locally.
		State = EsportState.InProcess;
		timeEnd = TimeUtil.UtcNow.AddSeconds (60);
	}

	public void SpeedupEsportTutorial(){
		// A fixed result shows the reward screen with a rating of 5. Because ShowTournamentRewards
		// also adds the award to player data, the listed rewards are granted. This path skips
		// CompliteTournament, so no leaderboard post, analytics or reset happens.
		ESportTournamentResult result = new ESportTournamentResult {
			scorePointsDelta = new List<int> {
				1,
				1,
				1,
				1,
				1
			},
			statPower = 1,
			tournamentId = "TUTORIAL_ESPORT",
			rewards = new List<DropTableModel> {
				new DropTableModel { Chance = 1, Type = "Container", MaxAmount = 1, MinAmount = 1, Value = "CONTAINER_1" },
				new DropTableModel { Chance = 1, Type = "Coins", Value = "82" },
				new DropTableModel { Chance = 1, Type = "Coins", Value = "53" },
				new DropTableModel { Chance = 1, Type = "Gems", Value = "6" },
				new DropTableModel { Chance = 1, Type = "Ticket", MaxAmount = 1, MinAmount = 1, Value = "ESport_1" }
			}
		};
		ShowTournamentRewards (result, 5, result.GetAwardModel ());

	}


	bool HasDeadActors(){
		// Empty slots are skipped, so only chosen members can block the start.
		if (selectedCharacters.Count > 0) {
			for (int index = 0; index < selectedCharacters.Count; index++) {           
				if (selectedCharacters [index] != null && selectedCharacters [index].IsDead ()) {
					return true;
				}  
			}
		}
		return false;
	}

	public void OnSpeedupButton ()
	{
		SoundsPlayer.Instance.OnButtonClick ();
		if (State != EsportState.InProcess) {
			return;
		}
		// The price comes from the remaining time, the same way Update shows it.
		Cash moneyNeededToSpeedup = TimeUtil.TimeToCash (timeEnd - TimeUtil.UtcNow, model.SpeedupMask);
		if (!InventoryManager.HasCash (moneyNeededToSpeedup)) {
			Cash extraMoneyNeeded = moneyNeededToSpeedup.ExtraCashNeed (PlayerData.Instance.DataModel.Cash);
			// The shortfall is converted to its gem equivalent, which the use-gems option is
			// offered to cover.
			Cash extraMoneyInGems = extraMoneyNeeded.ConverToGems ();

			// The player is sent to the shop when the shortfall itself includes gems or the gem
			// equivalent exceeds the gems held. Otherwise the player may cover the shortfall with
			// gems.
			if (extraMoneyNeeded.Gems > 0 || extraMoneyInGems.Gems > PlayerData.Instance.DataModel.Cash.Gems) {
				ConfirmPopupPanel popup = MainController.ShowConfirmPopup (
					                          LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_TITLE),
					                          LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_DESCRIPTION, extraMoneyNeeded),
					                          () => {
						ScreenController.Instance.Show<ShopPanel> (false).Init (ShopTabEnum.GoodiesTab);
					},
					                          LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_TO_SHOP),
					                          () => {
					},
					                          LocalizationProvider.GetString (StringKey.CANCEL)
				                          );
				popup.SetupOnClickSoundState (false);
			} else {
				MainController.ShowConfirmPopup (
					LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_TITLE),
					LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_YOU_NEED_MORE_DESCRIPTION, PlayerData.Instance.DataModel.Cash, 
					                               extraMoneyNeeded),
					() => {
						// The part of the price the player lacks is swapped for its gem cost. The
						// rest is still paid in the original currency.
						moneyNeededToSpeedup = moneyNeededToSpeedup - extraMoneyNeeded + extraMoneyInGems;
						SpeedupTournament (model.ID, moneyNeededToSpeedup);
					},
					LocalizationProvider.GetString (StringKey.NOT_ENOUGH_CASH_USE_GEMS, extraMoneyInGems),
					() => {
					},
					LocalizationProvider.GetString (StringKey.CANCEL)
				);
			}
			return;
		} 
		SpeedupTournament (model.ID, moneyNeededToSpeedup);
	}
	private void SpeedupTournament (string id, Cash moneyNeeded)
	{
		ESportTournamentResult result = PlayerData.Instance.DataModel.ESports.SpeedupTournament (id, moneyNeeded);
		// Speeding up and collecting share the same completion path.
		CompliteTournament (result);
	}

	public void OnCollectButtonClick ()
	{
		SoundsPlayer.Instance.OnButtonClick ();
		if (State != EsportState.ReadyToComplite) {
			return;
		} 
		// Completion is only allowed after the timer has run out, because State only becomes
		// ReadyToComplite then.
		ESportTournamentResult result = PlayerData.Instance.DataModel.ESports.CompliteTournament (model.ID);
		CompliteTournament (result);
	}


	private void CompliteTournament (ESportTournamentResult tournamenrResult)
	{
		// A null result leaves the tab in its current state, so the player can try again.
		if (tournamenrResult == null) {
			Logger.Log (LogMode.Error, LoggerLogType.ESport, "failed to complite " + model.ID);
			return;
		}
		AwardModel awardModel = tournamenrResult.GetAwardModel ();        
		// The new rating comes from player data after this result is applied. The reward screen
		// and all three leaderboard statistics use that same value.
		int newRating = PlayerData.Instance.DataModel.SetTournamentPoints (tournamenrResult);
		ShowTournamentRewards (tournamenrResult, newRating, awardModel);
		PostEvents (tournamenrResult, awardModel, newRating);
		Cleenup ();
	}

	public void Cleenup ()
	{
		// Returns to setup with the previous squad still selected. All data is saved and the
		// leaderboard cache is cleared, so the next view fetches the new scores.
		State = EsportState.SetupEsport;
		UpdateUI ();
		PlayerData.Instance.SaveAll ();
		Leaderboard leaderboard = new Leaderboard ();
		leaderboard.ResetCache ();
	}

	private void ShowTournamentRewards (ESportTournamentResult tournamenrResult, int newRaiting, AwardModel awardModel)
	{
		ScreenController.Instance.Show<ESportRewardPanel> (false)
			.Init (tournamenrResult, newRaiting);   
		// The award is added to player data when the reward screen opens. Saving happens later, in
		// Cleenup.
		PlayerData.Instance.DataModel.AddAwardModel (awardModel);
	}
	
	private void PostEvents (ESportTournamentResult tournamenrResult, AwardModel awardModel, int newRaiting)
	{
		// The same rating goes to three statistics, named by the tournament id plus an all-time,
		// daily or weekly suffix.
		List<StatisticUpdate> statsUpdate = new List<StatisticUpdate>{
            new StatisticUpdate {StatisticName = tournamenrResult.tournamentId + "_AllTime", Value = newRaiting},
            new StatisticUpdate {StatisticName = tournamenrResult.tournamentId + "_Daily", Value = newRaiting},
            new StatisticUpdate {StatisticName = tournamenrResult.tournamentId + "_Weekly", Value = newRaiting},
	    };
        // Success is ignored. A failure is logged and shows the no-internet popup, without
        // retrying.
        PlayfabWrapper.PostLeaderboardData (statsUpdate, null, _error => {
			Logger.Log (LogMode.Error, LoggerLogType.Playfab, "posted failed ", _error.Error); 
			MainController.ShowConfirmPopup (StringKey.ESPORT_NO_INTERNET_TITLE,
				StringKey.ESPORT_NO_INTERNET_DESCRIPTION).AddDescriptionIcon ("icon_desc_no connection");
		});
		const string eventName = "eSport_end";
		Dictionary<string, object> eventDataEnd = new Dictionary<string, object> {
			{ "TournamentType", model.ID },
			{ "SquadBonus", selectedSuqadBonus != null ? selectedSuqadBonus.ID : "none" },
			{ "SquadPower", tournamenrResult.statPower },
			{ "RoundsWon", tournamenrResult.roundsWin },
			{ "CoinsAwarded", awardModel.coinsAward },
			{ "eSportsTicketsAwarded", SquadCalc.ESportTicketsAwarded (awardModel.tickets) },
			{ "GemsAwarded", awardModel.gemsAward },
			{ "ParcelsAwarded", awardModel.parcels.Count },
		{ "SpeedUp", State == EsportState.InProcess ? 1 : 0 }
		};
		
        // A failed analytics post also shows the no-internet popup, so one completion can show
        // that popup twice.
        PlayfabWrapper.PostCustomEvent (eventName, eventDataEnd, data => {
			Logger.Log (LogMode.Normal, LoggerLogType.GA, "posted");
		}, error => {
			Logger.Log (LogMode.Error, LoggerLogType.GA, "post error ", error.ErrorMessage); 
			MainController.ShowConfirmPopup (StringKey.ESPORT_NO_INTERNET_TITLE,
				StringKey.ESPORT_NO_INTERNET_DESCRIPTION).AddDescriptionIcon ("icon_desc_no connection");
		});	
	}

	public override void OnOrientationChange (Orientation _newOrientation)
	{
		base.OnOrientationChange (_newOrientation);
		// Portrait lays the grid out in one column and landscape in two, each with its own
		// spacing.
		if (gridLayoutGroup != null) {
			if (_newOrientation == Orientation.Portrait) {
				gridLayoutGroup.constraintCount = 1;
				gridLayoutGroup.spacing = new Vector2 (25.5f, 19.7f);
			} else {
				gridLayoutGroup.constraintCount = 2;
				gridLayoutGroup.spacing = new Vector2 (54.1f, 26.8f);
			}
		}
	}

}
