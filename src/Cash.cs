/*
 * An amount of the game's two currencies.
 */
using System;

[Serializable]
public class Cash
{
    private const int COINS_PER_GEM = 10;

    public int Coins;
    public int Gems;

    /// <summary>
    /// What is missing from _cash to pay this amount.
    /// </summary>
    public Cash ExtraCashNeed(Cash _cash)
    {
        return new Cash { Coins = Math.Max(0, Coins - _cash.Coins), Gems = Math.Max(0, Gems - _cash.Gems) };
    }

    /// <summary>
    /// The same worth in gems: ten coins, or what is left of them, make a gem.
    /// </summary>
    public Cash ConverToGems()
    {
        return new Cash { Gems = Gems + (Coins + COINS_PER_GEM - 1) / COINS_PER_GEM };
    }

    public static Cash operator +(Cash _a, Cash _b)
    {
        return new Cash { Coins = _a.Coins + _b.Coins, Gems = _a.Gems + _b.Gems };
    }

    public static Cash operator -(Cash _a, Cash _b)
    {
        return new Cash { Coins = _a.Coins - _b.Coins, Gems = _a.Gems - _b.Gems };
    }

    public override string ToString()
    {
        return string.Format("{0} coins {1} gems", Coins, Gems);
    }
}
