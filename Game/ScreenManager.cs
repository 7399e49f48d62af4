using UnityEngine;

/// <summary>
/// Opens and closes the screens placed under its object, by name. Screens have no transition art,
/// so they are in as soon as they open.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    private ScreenMaterials m_screenMaterials = new ScreenMaterials();

    public ScreenMaterials ScreenMaterials { get { return m_screenMaterials; } }

    public ScreenBase OpenScreen(string screenName)
    {
        ScreenBase screen = FindScreen(screenName);
        screen.gameObject.SetActive(true);
        screen.OnWillTransitionIn();
        EventRouter.Global.RouteEvent(UIEventCode.Screen_HasTransitionedIn, screen);
        return screen;
    }

    /// <summary>
    /// Opens the screen as a popup showing the content it is given.
    /// </summary>
    public void OpenPopup(string screenName, object content)
    {
        OpenScreen(screenName).OnRefreshContent(content);
    }

    public void CloseScreen(string screenName)
    {
        ScreenBase screen = FindScreen(screenName);
        screen.gameObject.SetActive(false);
        screen.OnHasTransitionedOut();
    }

    /// <summary>
    /// A screen the scene does not hold is made blank, since the screens' art is not here.
    /// </summary>
    private ScreenBase FindScreen(string screenName)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            ScreenBase screen = transform.GetChild(i).GetComponent<ScreenBase>();
            if (screen != null && screen.name == screenName)
            {
                return screen;
            }
        }
        GameObject blank = new GameObject(screenName);
        blank.SetActive(false);
        blank.transform.parent = transform;
        return blank.AddComponent<ScreenBase>();
    }
}
