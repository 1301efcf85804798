/*
 * Final screen that shows the run's totals from ArticleManager and offers a quit button.
 */
using TMPro;
using UnityEngine;

public class EndPanel : UIPanel
{
    [SerializeField] private TextMeshProUGUI _scoreField;

    public override void Show()
    {
        base.Show();

        ArticleManager articleScript = ArticleManager.Instance;

        // The text is built when the panel opens, so later score changes do not appear.
        _scoreField.text = "\nYou reached peak website traffic of " + articleScript.totalClicks + " views per hour!\n" +
                           "\n" +
                           "You generated £" + articleScript.totalMoney + " per hour in ad revenue for Clickbatemoney.net!";
    }

    public void OnQuitPressed()
    {
        Application.Quit();
    }
}
