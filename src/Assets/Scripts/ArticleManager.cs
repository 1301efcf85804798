/*
 * Holds the run's score and the three current title, content and picture choices for a game
 * session that persists across scene loads. Start asks the sibling LoadArticleData for a first set
 * of options, and that component writes the target tones back into titleTone, pictureTone and
 * articleTone. Each posted article passes its chosen option indexes to CompletedArticle. That
 * method looks up their tones, scores each one against its target and draws fresh options.
 */
using UnityEngine;

public class ArticleManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and other scripts reach the manager only through this property.
    /// </summary>
    public static ArticleManager Instance { get; private set; }
    public string[] titleOptions { get; private set; } = new string[3];
    public string[] articleOptions { get; private set; } = new string[3];
    public Sprite[] pictureOptions { get; private set; } = new Sprite[3];

    public int totalClicks { get; private set; }
    public int totalMoney { get; private set; }

    /// <summary>
    /// Number of scored articles after which the next post ends the game instead of being scored.
    /// </summary>
    private int totalArticles = 5;

    private int articlesCompleted;

    private LoadArticleData loadArticleScript;

    public ArticleToneType userTitleTone;
    public ArticleToneType userPictureTone;
    public ArticleToneType userArticleKeywordTone;

    public ArticleToneType titleTone;
    public ArticleToneType pictureTone;
    public ArticleToneType articleTone;

    public bool isNewArticle { get; private set; }

    private void Awake()
    {
        // A second copy removes only its own component, so the first instance keeps its scores and
        // options.
        if (Instance == null)
        { 
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(this);
        }
    }

    void Start()
    {
        // LoadArticleData must sit on the same GameObject, and its Awake has already filled its
        // asset pools by the time Start runs.
        loadArticleScript = GetComponent<LoadArticleData>();
        GenerateArticle();
    }

    public void CompletedArticle(int _usedTitleIndex, int _usedArticleIndex, int _usedPictureIndex)
    {
        // The counter rises once per scored post. After five posts it reads 5, so the sixth post
        // switches to the END panel without being scored.
        if (articlesCompleted == totalArticles)
        {
            UIController.Instance.ChangeUIPanel(UIController.eUIPanels.END);
            return;
        }

        userTitleTone = loadArticleScript.UsedTitleObject(_usedTitleIndex);
        userPictureTone = loadArticleScript.UsedPictureObject(_usedPictureIndex);
        userArticleKeywordTone = loadArticleScript.UsedKeywordObject(_usedArticleIndex);

        CalculateScore(userTitleTone, titleTone);
        CalculateScore(userPictureTone, pictureTone);
        CalculateScore(userArticleKeywordTone, articleTone);

        // Stays true from here on, so every later GenerateArticle call counts one finished
        // article.
        isNewArticle = true;

        GenerateArticle();
    }

    void GenerateArticle()
    { 
        if (isNewArticle)
        { 
            articlesCompleted++;
        }

        titleOptions = loadArticleScript.GenerateNewTitles();
        articleOptions = loadArticleScript.GenerateNewKeywords();
        pictureOptions = loadArticleScript.GenerateNewPictures();
    }

    void CalculateScore(ArticleToneType _userChoice, ArticleToneType _componentTone)
    {
        // Random.Range with ints excludes its maximum. A match adds 500 to 1999 clicks and 400 to
        // 599 money, and a miss adds 100 to 299 clicks and 50 to 249 money, so three matches give
        // at least 1500 clicks.
        if (_userChoice == _componentTone)
        {
            totalClicks += Random.Range(500, 2000);
            totalMoney += Random.Range(400, 600);
            Debug.Log("Correct answer");
        }
        else
        {
            totalClicks += Random.Range(100, 300);
            totalMoney += Random.Range(50, 250);
            Debug.Log("Wrong answer");
        }
    }
}
