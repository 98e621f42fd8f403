/*
 * Checks and spends what the player holds.
 */
public static class InventoryManager
{
    public static bool HasCash(Cash _price)
    {
        Cash cash = PlayerData.Instance.DataModel.Cash;
        return cash.Coins >= _price.Coins && cash.Gems >= _price.Gems;
    }

    public static void RestoreDeathCharacter(CharacterModel _character, bool _videoReduce)
    {
        _character.Resurrect();
        PlayerData.Instance.SaveAll();
    }
}
