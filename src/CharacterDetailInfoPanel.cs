/*
 * A character's details: its job, rarity and stats, and the upgrade to the next level, which costs
 * upgradePricePerLevel coins for each level it has.
 */
using UnityEngine;

/// <summary>
/// Init must run before the upgrade button is pressed, because OnUpgradeClick reads the stored
/// character. The click opens a confirm popup priced at the current level. Confirming calls
/// Upgrade, which checks the cash again and then either shows a not-enough-cash popup or spends the
/// cash, raises the level and saves.
/// </summary>
public class CharacterDetailInfoPanel : BasePanel
{
    public GameObject JobGO;
    public GameObject RarityGO;
    public GameObject StatLevel1GO;
    public GameObject UpgradeButtonGO;

    [SerializeField]
    private int upgradePricePerLevel;

    private CharacterModel character;

    public void Init(CharacterModel _character)
    {
        character = _character;
    }

    public void OnUpgradeClick()
    {
        // Example: a level 3 character with upgradePricePerLevel 100 costs 300 coins, and the
        // popup offers level 4.
        Cash price = new Cash { Coins = character.Level * upgradePricePerLevel };
        MainController.ShowConfirmPopup(LocalizationProvider.GetString(StringKey.UPGRADE_TITLE), LocalizationProvider.GetString(StringKey.UPGRADE_DESCRIPTION, character.Level + 1, price), () => Upgrade(price), null, () => { }, LocalizationProvider.GetString(StringKey.CANCEL));
    }

    private void Upgrade(Cash _price)
    {
        // If the cash is short, nothing is spent and the popup shows the shortfall. Example: a
        // 300-coin price with 120 coins owned shows 180 coins.
        if (!InventoryManager.HasCash(_price))
        {
            MainController.ShowConfirmPopup(LocalizationProvider.GetString(StringKey.NOT_ENOUGH_CASH_TITLE), LocalizationProvider.GetString(StringKey.NOT_ENOUGH_CASH_DESCRIPTION, _price.ExtraCashNeed(PlayerData.Instance.DataModel.Cash)));
            return;
        }
        PlayerData.Instance.DataModel.Cash -= _price;
        character.Level++;
        PlayerData.Instance.SaveAll();
    }
}
