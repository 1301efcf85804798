/*
 * Main menu whose buttons start play or quit the application.
 */
using UnityEngine;

public class MainMenuPanel : UIPanel
{
    public void OnPlayPressed()
    {
        UIController.Instance.ChangeUIPanel(UIController.eUIPanels.PLAY);
    }

    public void OnQuitPressed()
    {
        Application.Quit();
    }
}
