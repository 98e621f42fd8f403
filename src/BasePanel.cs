/*
 * A screen or popup that ScreenController opens from its prefab. Closing it tells
 * ScreenController, runs the close actions that were added and destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BasePanel : MonoBehaviour
{
    protected bool isPopup;
    protected bool blockInputClose;
    private readonly List<Action> closeActions = new List<Action>();

    protected virtual void Awake()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        ScreenController.Instance.OnPanelClosed(this);
        Destroy(gameObject);
        foreach (Action action in closeActions.ToArray())
        {
            action();
        }
    }

    /// <summary>
    /// The device's back button closes the panel unless blockInputClose is set.
    /// </summary>
    public virtual void CloseByInputButton()
    {
        if (!blockInputClose)
        {
            Close();
        }
    }

    public virtual void OnEnterDown()
    {
    }

    public void AddCloseActions(Action _action)
    {
        closeActions.Add(_action);
    }

    public void RemoveCloseAction(Action _action)
    {
        closeActions.Remove(_action);
    }
}
