/*
 * Opens panels from their prefabs in Resources/Panels and keeps them in the order they were
 * opened. The first panel shown is the main screen, which CloseAll leaves open. A panel shown with
 * _hidePrevious hides the panel below it until it closes. The back key goes to the top panel's
 * CloseByInputButton, except on the main screen, and Enter to its OnEnterDown.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenController : MonoBehaviour
{
    public static ScreenController Instance { get; private set; }

    private readonly List<BasePanel> panels = new List<BasePanel>();
    private readonly List<BasePanel> hiddenBy = new List<BasePanel>();

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && panels.Count > 1)
        {
            GetTop().CloseByInputButton();
        }
        else if (Input.GetKeyDown(KeyCode.Return) && panels.Count > 0)
        {
            GetTop().OnEnterDown();
        }
    }

    public T Show<T>(bool _hidePrevious) where T : BasePanel
    {
        BasePanel previous = GetTop();
        T panel = Instantiate(Resources.Load<T>("Panels/" + typeof(T).Name));
        if (_hidePrevious && previous != null)
        {
            previous.gameObject.SetActive(false);
            hiddenBy.Add(panel);
        }
        panels.Add(panel);
        panel.Show();
        return panel;
    }

    public T GetExistPanel<T>() where T : BasePanel
    {
        for (int i = panels.Count - 1; i >= 0; i--)
        {
            if (panels[i] is T)
            {
                return (T)panels[i];
            }
        }
        return null;
    }

    public BasePanel GetTop()
    {
        return panels.Count > 0 ? panels[panels.Count - 1] : null;
    }

    public List<BasePanel> OpenPanels
    {
        get { return panels; }
    }

    public void CloseAll()
    {
        while (panels.Count > 1)
        {
            GetTop().Close();
        }
    }

    public void OnPanelClosed(BasePanel _panel)
    {
        int index = panels.IndexOf(_panel);
        if (index < 0)
        {
            return;
        }
        panels.RemoveAt(index);
        if (hiddenBy.Remove(_panel) && index > 0)
        {
            panels[index - 1].gameObject.SetActive(true);
        }
    }
}
