/*
 * An amount of the game's two currencies.
 */
using System;

[Serializable]
public class Cash
{
    public int Coins;
    public int Gems;

    public override string ToString()
    {
        return string.Format("{0} coins {1} gems", Coins, Gems);
    }
}
