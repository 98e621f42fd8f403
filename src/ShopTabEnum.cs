/*
 * The tabs the shop can open on.
 */
public enum ShopTabEnum
{
    GoodiesTab
}
