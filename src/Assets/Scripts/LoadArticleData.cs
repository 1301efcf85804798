/*
 * Loads every title, picture and keyword asset from Resources once, then on request deals out
 * three distinct assets of one kind. Each Generate method fills a public list with its picks in
 * display order and returns their text or sprites in that same order. It then picks one of the
 * three at random to set the matching target tone on ArticleManager. The Used methods map a slot
 * index back to the tone of the asset shown in that slot, so they always read the latest generated
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadArticleData : MonoBehaviour
{
    /// <summary>
    /// Full pools loaded in Awake and not changed afterwards.
    /// </summary>
    private List<TitleScriptableObject> titleList;
    private List<PictureScriptableObject> pictureList;
    private List<KeywordScriptableObject> keywordList;

    /// <summary>
    /// Assets currently offered, where index i matches the i-th string or sprite returned by the
    /// generator.
    /// </summary>
    public List<TitleScriptableObject> articleTitles { get; private set; } = new List<TitleScriptableObject>();
    public List<PictureScriptableObject> articlePictures { get; private set; } = new List<PictureScriptableObject>();
    public List<KeywordScriptableObject> articleKeyword { get; private set; } = new List<KeywordScriptableObject>();

    private TitleScriptableObject usedTitle;
    private PictureScriptableObject usedPicture;
    private KeywordScriptableObject usedKeyword;
    private System.Random rand = new System.Random();

    private void Awake()
    {
        // LoadAll is filtered by type, so the casts in the loops below hold for every loaded
        // object.
        Object[] titleScriptableObjects = Resources.LoadAll("ArticleData/Titles", typeof(TitleScriptableObject));
        Object[] pictureScriptableObjects = Resources.LoadAll("ArticleData/Pictures", typeof(PictureScriptableObject));
        Object[] keywordScriptableObjects = Resources.LoadAll("ArticleData/Keywords", typeof(KeywordScriptableObject));

        titleList = new List<TitleScriptableObject>();
        foreach (var titleScriptableObject in titleScriptableObjects)
        {
            titleList.Add((TitleScriptableObject)titleScriptableObject);
        }

        pictureList = new List<PictureScriptableObject>();
        foreach(var pictureScriptableObject in pictureScriptableObjects)
        { 
            pictureList.Add((PictureScriptableObject)pictureScriptableObject);
        }

        keywordList = new List<KeywordScriptableObject>();
        foreach(var keywordScriptableObject in keywordScriptableObjects)
        { 
            keywordList.Add((KeywordScriptableObject)keywordScriptableObject);
        }
    }

    public string[] GenerateNewTitles()
    {
        string[] newTitle = new string[3];
        // Cleared so the list holds only this round's three picks.
        articleTitles.Clear();

        List<int> usedIndexes = new List<int>();

        int rand_index = 0;
        for (int i =0; i < 3; i++)
        {
            // System.Random.Next excludes its upper bound, so indexes run from 0 to Count - 1.
            // Redrawing until an index is unused keeps the three picks distinct, and this requires
            // at least three assets in the pool.
            rand_index = rand.Next(0, titleList.Count);

            while (usedIndexes.Contains(rand_index))
            { 
                rand_index = rand.Next(0, titleList.Count);
            }

            usedIndexes.Add(rand_index);

            newTitle[i] = titleList[rand_index].title;
            articleTitles.Add(titleList[rand_index]);
        }

        // The value is 0, 1 or 2, so the target tone is that of one offered title and at least one
        // option matches it.
        int randTone = Random.Range(0,3);
        ArticleManager.Instance.titleTone = articleTitles[randTone].articleToneType;

        return newTitle;
    }

    public Sprite[] GenerateNewPictures()
    {
        Sprite[] newPicture = new Sprite[3];
        articlePictures.Clear();

        List<int> usedIndexes = new List<int>();

        int rand_index = 0;
        for (int i = 0; i < 3; i++)
        {
            rand_index = rand.Next(0, pictureList.Count);

            while (usedIndexes.Contains(rand_index))
            {
                rand_index = rand.Next(0, pictureList.Count);
            }

            usedIndexes.Add(rand_index);

            newPicture[i] = pictureList[rand_index].picture;
            articlePictures.Add(pictureList[rand_index]);
        }

        int randTone = Random.Range(0, 3);
        ArticleManager.Instance.pictureTone = articlePictures[randTone].articleToneType;

        return newPicture;
    }

    public string[] GenerateNewKeywords()
    {
        string[] newKeyword = new string[3];
        articleKeyword.Clear();

        List<int> usedIndexes = new List<int>();

        int rand_index = 0;
        for (int i = 0; i < 3; i++)
        {
            rand_index = rand.Next(0, keywordList.Count);

            while (usedIndexes.Contains(rand_index))
            {
                rand_index = rand.Next(0, keywordList.Count);
            }

            usedIndexes.Add(rand_index);

            // The displayed text is the article body with its keywords bolded.
            newKeyword[i] = FormatKeywords(keywordList[rand_index].articleContent, keywordList[rand_index].keywords);
            articleKeyword.Add(keywordList[rand_index]);
        }

        int randTone = Random.Range(0, 3);
        ArticleManager.Instance.articleTone = articleKeyword[randTone].articleToneType;

        return newKeyword;
    }

    private string FormatKeywords(string articleContent, string[] keywords)
    {
        // Wraps each keyword occurrence in TextMeshPro rich-text bold tags. For content "Cats win"
        // with keyword "Cats" the result is "<b>Cats</b> win". Replace is case-sensitive, so
        // "cats" would stay plain.
        foreach (string keyWord in keywords)
        { 
            string wordReplacement = "<b>" + keyWord + "</b>";
            articleContent = articleContent.Replace(keyWord, wordReplacement);
        }

        return articleContent;
    }

    /// <summary>
    /// The index comes from the option card the player dropped. It matches the position in
    /// articleTitles because the panel shows titles in the order they were returned.
    /// </summary>
    public ArticleToneType UsedTitleObject(int _index)
    { 
        return articleTitles[_index].articleToneType;
    }

    public ArticleToneType UsedPictureObject(int _index)
    { 
        return articlePictures[_index].articleToneType;
    }

    public ArticleToneType UsedKeywordObject(int _index)
    { 
        return articleKeyword[_index].articleToneType;
    }
}
