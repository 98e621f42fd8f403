/*
 * The shop, opened on one of its tabs.
 */
using UnityEngine;

public class ShopPanel : BasePanel
{
    [SerializeField]
    private GameObject goodiesTab;

    public void Init(ShopTabEnum _tab)
    {
        goodiesTab.SetActive(_tab == ShopTabEnum.GoodiesTab);
    }
}
