/*
 * A tab inside a panel: it is shown by its owner panel and follows the screen's orientation.
 */
using UnityEngine;

public class BaseTabPanel : MonoBehaviour
{
    protected BasePanel owner;

    public virtual void Show(BasePanel _owner)
    {
        owner = _owner;
        gameObject.SetActive(true);
    }

    public virtual void OnOrientationChange(Orientation _newOrientation)
    {
    }
}
