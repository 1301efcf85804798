/*
 * Single-instance switcher among the menu, play and end panels. It opens on the menu in Start.
 * ChangeUIPanel hides the current panel before showing the requested one and ignores a request for
 * the panel already open. It also exposes the root GUI rectangle that option cards clamp their
 * drag to.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public enum eUIPanels
    {
        MENU,
        PLAY,
        END
    }

    public static UIController Instance { get {  return _instance; } }
    public RectTransform GUIRect { get { return _GUIRect; } }
    

    private static UIController _instance = null;

    [SerializeField] private RectTransform _GUIRect = null;
    [SerializeField] private UIPanel _menuPanel = null;
    [SerializeField] private UIPanel _playPanel = null;
    [SerializeField] private UIPanel _endPanel = null;

    private UIPanel _currentPanel = null;

    private void Awake()
    {
        // A duplicate destroys its whole GameObject, and the first instance stays registered.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    private void Start()
    {
        _currentPanel = _menuPanel;
        _currentPanel.Show();
    }

    private UIPanel GetPanel( eUIPanels panel)
    {
        switch (panel)
        {
            case eUIPanels.MENU:
                return _menuPanel;
            case eUIPanels.PLAY:
                return _playPanel;
            case eUIPanels.END:
                return _endPanel;
            default:
                return null;
        }
    }

    public void ChangeUIPanel(eUIPanels panelNum)
    {
        UIPanel nextPanel = GetPanel(panelNum);

        // Returning here stops the current panel from being hidden and shown again.
        if (_currentPanel == nextPanel)
        {
            return;
        }

        _currentPanel.Hide();
        _currentPanel = nextPanel;
        _currentPanel.Show();
    }
}
