/*
 * Runs the article-building screen. Show builds fresh option cards and a random article layout,
 * copies the current choices from ArticleManager, and plays a timed intro before unpausing. The
 * tab buttons relabel the same option cards as headlines, content or pictures and display the
 * target tone for that kind. Update enables the post button once the article reports three
 * features. Posting scores the article through ArticleManager, which draws new choices, and a
 * transition routine then rebuilds the board with them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ArticleConstructionPanel : UIPanel
{
    /// <summary>
    /// Reset to zero by SetupGame and counted down each frame while unpaused.
    /// </summary>
    [SerializeField] private float _levelTimer = 30.0f;
    /// <summary>
    /// Must not exceed three, because card i reads the i-th entry of the three-element choice
    /// arrays.
    /// </summary>
    [SerializeField] private int _optionCount = 3;
    [SerializeField] private GameObject[] _articleWidgetPrefabs = new GameObject[0];
    /// <summary>
    /// PostArticleRoutine addresses the first two windows by index, so at least two are needed.
    /// </summary>
    [SerializeField] private WindowWidget[] _windows = new WindowWidget[3];
    [SerializeField] private Transform _optionsContainer;
    [SerializeField] private Transform _optionsDragTransform;
    [SerializeField] private GameObject _optionWidgetPrefab;
    [SerializeField] private GameObject _postArticleButton;
    [SerializeField] private Transform _articleContainer;
    [SerializeField] private ScoreWidget _score;
    [SerializeField] private UIPanel _tabsContainer;
    [SerializeField] private UIPanel _toneContainer;
    [SerializeField] private Image _headlineTabImage;
    [SerializeField] private Image _contentTabImage;
    [SerializeField] private Image _pictureTabImage;
    [SerializeField] private Color _tabOpenColour;
    [SerializeField] private Color _tabClosedColour;
    [SerializeField] private Color _headerOptionColour;
    [SerializeField] private Color _contentOptionColour;
    [SerializeField] private Color _pictureOptionColour;
    [SerializeField] private TextMeshProUGUI _toneField;

    /// <summary>
    /// Raised with the finished article just before it is scored.
    /// </summary>
    public static Action<ArticleWidget> OnPostArticle;

    private ArticleWidget _article = null;
    private List<OptionWidget> _options = new List<OptionWidget>();
    private string[] _headlines;
    private string[] _contents;
    private Sprite[] _pictures;
    /// <summary>
    /// Stays true during the intro and transition routines, so Update leaves the timer and post
    /// button alone.
    /// </summary>
    private bool _gamePaused = true;

    private void OnEnable()
    {
        // Lets a cleared article slot hide the post button at once.
        ArticleWidget.OnFeatureRemoved += OnFeatureRemoved;
    }

    private void OnDisable()
    {
        ArticleWidget.OnFeatureRemoved -= OnFeatureRemoved;
    }

    private void Update()
    {
        if (_gamePaused)
        {
            return;
        }

        _levelTimer -= Time.deltaTime;

        // With one slot of each kind on the article, a count of three means header, content and
        // picture are all placed.
        _postArticleButton.SetActive(_article.FeatureCount >= 3);
    }

    public override void Show()
    {
        base.Show();

        // Builds the board before the intro coroutine reveals its pieces.
        SetupGame();

        StartCoroutine(IntroRoutine());
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void SetupGame()
    {
        _levelTimer = 0;

        // Removes the previous round's article and cards so only one set exists. On the first Show
        // there is nothing to remove.
        if (_article != null)
        {
            Destroy(_article.gameObject);
        }

        foreach(OptionWidget option in _options)
        {
            Destroy(option.gameObject);
        }
        _options.Clear();

        for (int i = 0; i < _optionCount; i++)
        {
            _options.Add(Instantiate(_optionWidgetPrefab, _optionsContainer).GetComponent<OptionWidget>());
            // Passes the slot index so a dropped card reports which choice it carries and returns
            // to the same place in the layout.
            _options[i].SetTracking(_optionsDragTransform, i);
        }

        _article = Instantiate(_articleWidgetPrefabs[UnityEngine.Random.Range(0, _articleWidgetPrefabs.Length)], _articleContainer).GetComponent<ArticleWidget>();

        // Takes copies so the panel's arrays stay separate from those held by ArticleManager.
        _headlines = ArticleManager.Instance.titleOptions.Clone() as string[];
        _contents = ArticleManager.Instance.articleOptions.Clone() as string[];
        _pictures = ArticleManager.Instance.pictureOptions.Clone() as Sprite[];

        // Each round opens on the headline tab.
        OnHeadlineButton();
    }

    public void OnHeadlineButton()
    {
        _headlineTabImage.color = _tabOpenColour;
        _contentTabImage.color = _tabClosedColour;
        _pictureTabImage.color = _tabClosedColour;
        // Displays the tone that earns the higher score for this feature.
        _toneField.text = ArticleManager.Instance.titleTone.ToString();

        for (int i = 0; i < _options.Count; i++)
        {
            _options[i].Expand();
            _options[i].GetComponent<Image>().color = _headerOptionColour;
            _options[i].OptionFeatureType = ArticleFeature.eArticleFeatureType.HEADER;
            _options[i].OptionText.text = _headlines[i];
            _options[i].OptionImage.enabled = false;
        }
    }

    public void OnContentButton()
    {
        _headlineTabImage.color = _tabClosedColour;
        _contentTabImage.color = _tabOpenColour;
        _pictureTabImage.color = _tabClosedColour;
        _toneField.text = ArticleManager.Instance.articleTone.ToString();

        for (int i = 0; i < _options.Count; i++)
        {
            _options[i].Expand();
            _options[i].GetComponent<Image>().color = _contentOptionColour;
            _options[i].OptionFeatureType = ArticleFeature.eArticleFeatureType.CONTENT;
            _options[i].OptionText.text = _contents[i];
            _options[i].OptionImage.enabled = false;
        }
    }

    public void OnPictureButton()
    {
        _headlineTabImage.color = _tabClosedColour;
        _contentTabImage.color = _tabClosedColour;
        _pictureTabImage.color = _tabOpenColour;
        _toneField.text = ArticleManager.Instance.pictureTone.ToString();

        for (int i = 0; i < _options.Count; i++)
        {
            // Picture cards shrink to a square and show only the sprite, with their text emptied.
            _options[i].Contract();
            _options[i].GetComponent<Image>().color = _pictureOptionColour;
            _options[i].OptionFeatureType = ArticleFeature.eArticleFeatureType.PICTURE;
            _options[i].OptionText.text = string.Empty;
            _options[i].OptionImage.sprite = _pictures[i];
            _options[i].OptionImage.enabled = true;
        }
    }

    public void OnPostArticleButton()
    {
        // CompletedArticle generates the next choices before PostArticleRoutine calls SetupGame,
        // which copies them. Reversing this order would rebuild the board with the old choices.
        OnPostArticle?.Invoke(_article);

        ArticleManager.Instance.CompletedArticle(_article.HeaderIndex, _article.ContentIndex, _article.PictureIndex);

        StartCoroutine(PostArticleRoutine());
    }

    private void OnFeatureRemoved()
    {
        // Hidden immediately rather than waiting for the next unpaused Update.
        _postArticleButton.SetActive(false);
    }

    public void OnQuitButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Reveals the windows, article, score, tabs and cards one by one with short delays. Play
    /// starts only when _gamePaused is cleared about a second after the last card appears.
    /// </summary>
    private IEnumerator IntroRoutine()
    {
        yield return new WaitForSeconds(1.0f);

        foreach (WindowWidget window in _windows)
        {
            window.Show();
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1.0f);

        _article.Show();
        yield return new WaitForSeconds(0.25f);

        _score.Show();

        yield return new WaitForSeconds(0.25f);

        _tabsContainer.Show();
        _toneContainer.Show();

        foreach (OptionWidget option in _options)
        {
            option.Show();
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1.0f);

        _gamePaused = false;
    }

    private IEnumerator PostArticleRoutine()
    {
        // Pausing first keeps Update from reactivating the post button while the old article is
        // torn down.
        _gamePaused = true;

        _postArticleButton.SetActive(false);

        _windows[0].Hide();
        _article.Hide();

        yield return new WaitForSeconds(0.1f);

        foreach (OptionWidget option in _options)
        {
            option.Hide();
            yield return new WaitForSeconds(0.1f);
        }

        _tabsContainer.Hide();
        _toneContainer.Hide();

        _windows[1].Hide();

        yield return new WaitForSeconds(1.0f);

        // Destroys the hidden article and cards and builds new ones from the next choices before
        // they are shown again.
        SetupGame();

        _windows[0].Show();
        _article.Show();
        _windows[1].Show();

        _tabsContainer.Show();
        _toneContainer.Show();

        foreach (OptionWidget option in _options)
        {
            option.Show();
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(1.0f);

        _gamePaused = false;
    }
}
