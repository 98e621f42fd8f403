/*
 * The city map, the game's main screen. The player scrolls it and opens the buildings on it; the
 * home holds the character inventory.
 */
using UnityEngine;

public class CityMapPanel : BasePanel
{
    public RectTransform HomeRect;

    [SerializeField]
    private RectTransform content;

    /// <summary>
    /// Scrolls the map so the target stands in the middle of the screen.
    /// </summary>
    public void MoveToTarget(RectTransform _target)
    {
        content.position = Vector3.zero - _target.position;
    }

    public void OnInventoryButtonClicked()
    {
        ScreenController.Instance.Show<CharacterInventoryPanel>(false);
    }
}
