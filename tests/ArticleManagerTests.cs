/*
 * Tests that the article manager deals each article's headline, content and picture options from
 * the loaded article data and picks a wanted tone for each part. They also check that it scores a
 * finished article by comparing each chosen part with that part's wanted tone. Each test gets a
 * fresh manager object carrying both components. Pick finds the index of an option whose tone does
 * or does not match, and GameTests reuses it.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using UnityEngine;

public class ArticleManagerTests
{
    private ArticleManager _articles;
    private LoadArticleData _data;

    [SetUp]
    public void LoadManager()
    {
        // The manager and its data loader sit on one object, so each reads the other's state.
        GameObject manager = new GameObject("ArticleManager", typeof(ArticleManager), typeof(LoadArticleData));
        Engine.Load(manager);
        // Steps the engine once so both components can set up before the tests read their fields.
        Engine.Run(0.02f);
        _articles = manager.GetComponent<ArticleManager>();
        _data = manager.GetComponent<LoadArticleData>();
    }

    [Test]
    public void DealsThreeDistinctOfEachKindWithEachWantedToneAmongThem()
    {
        // The dealt options must match the data lists in the same order, with no repeats.
        Assert.That(_articles.titleOptions, Is.Unique.And.EqualTo(_data.articleTitles.Select(title => title.title)));
        Assert.That(_articles.pictureOptions, Is.Unique.And.EqualTo(_data.articlePictures.Select(picture => picture.picture)));
        Assert.That(_data.articleKeyword, Is.Unique.And.Count.EqualTo(3));
        for (int i = 0; i < 3; i++)
        {
            KeywordScriptableObject content = _data.articleKeyword[i];
            // Content option i must contain every keyword of data entry i wrapped in bold tags.
            Assert.That(content.keywords.Select(keyword => "<b>" + keyword + "</b>"), Has.All.Matches<string>(_articles.articleOptions[i].Contains));
        }

        // Each wanted tone must belong to at least one dealt option, or an all-right article could
        // not be built.
        Assert.That(_data.articleTitles.Select(title => title.articleToneType), Does.Contain(_articles.titleTone));
        Assert.That(_data.articleKeyword.Select(content => content.articleToneType), Does.Contain(_articles.articleTone));
        Assert.That(_data.articlePictures.Select(picture => picture.articleToneType), Does.Contain(_articles.pictureTone));
    }

    [Test]
    public void ScoresEachPartAgainstItsWantedTone()
    {
        Complete(true);
        Assert.That(_articles.totalClicks, Is.InRange(1500, 5997));
        Assert.That(_articles.totalMoney, Is.InRange(1200, 1797));

        int clicks = _articles.totalClicks;
        int money = _articles.totalMoney;
        // Totals add up across articles, so the wrong-tone score is read as the change since the
        // last article.
        Complete(false);
        Assert.That(_articles.totalClicks - clicks, Is.InRange(300, 897));
        Assert.That(_articles.totalMoney - money, Is.InRange(150, 747));
    }

    private void Complete(bool rightTone)
    {
        _articles.CompletedArticle(Pick(_data.articleTitles, _articles.titleTone, rightTone),
            Pick(_data.articleKeyword, _articles.articleTone, rightTone),
            Pick(_data.articlePictures, _articles.pictureTone, rightTone));
    }

    /// <summary>
    /// Returns the first index whose tone match equals rightTone, or -1 if none fits; with tones
    /// [A, B, A], wanted A and rightTone false, it returns 1.
    /// </summary>
    internal static int Pick<T>(List<T> dealt, ArticleToneType wanted, bool rightTone) where T : ArticleScriptableObject
    {
        return dealt.FindIndex(asset => (asset.articleToneType == wanted) == rightTone);
    }
}
