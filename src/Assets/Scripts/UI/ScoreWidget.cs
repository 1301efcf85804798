/*
 * Shows the manager's money and traffic totals, refreshing in Start and then every _updateInterval
 * seconds, so a new score can take up to that long to appear.
 */
using TMPro;
using UnityEngine;

public class ScoreWidget : UIWidget
{
    [SerializeField] private TextMeshProUGUI _moneyField;
    [SerializeField] private TextMeshProUGUI _trafficfield;
    [SerializeField] private float _updateInterval = 5.0f;

    private float _updateTime = 0.0f;

    private void Start()
    {
        UpdateUI();
    }

    private void Update()
    {
        _updateTime += Time.deltaTime;

        if (_updateTime >= _updateInterval)
        {
            UpdateUI();
        }
    }

    private void UpdateUI()
    {
        ArticleManager articleScript = ArticleManager.Instance;

        _moneyField.text = articleScript.totalMoney.ToString();
        _trafficfield.text = articleScript.totalClicks.ToString();

        // Resetting the timer here makes every refresh, including the first, start a new interval.
        _updateTime = 0.0f;
    }
}
