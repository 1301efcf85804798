/*
 * Drives a text-rendered game through typed commands and checks the screen text it returns,
 * alongside the shared article manager instance that holds the dealt options and running totals.
 * The tests cover the main menu, the how-to-play screen, the article screen with its headline,
 * content and picture tabs, and the end screen. A drag command uses an option index from the tab
 * that is open, so helpers switch tabs before dragging. A command that does not apply to the
 * current screen comes back as "name: not shown".
 */
using System.Linq;
using NUnit.Framework;
using UnityEngine;

public class GameTests
{
    private Game _game;
    private ArticleManager _articles;

    [SetUp]
    public void Start()
    {
        _game = new Game();
        // The manager is a shared singleton, so its totals and dealt options are read straight
        // from it.
        _articles = ArticleManager.Instance;
    }

    [Test]
    public void StartDealsTheFirstArticleAndFadesInTheMenu()
    {
        Assert.That(_game.Screen(), Does.Contain("[Main menu]").And.Not.Contain("[Article]"));
        // A new game deals three non-empty headline options before the player presses play.
        Assert.That(_articles.titleOptions, Has.Length.EqualTo(3).And.All.Not.Empty);
    }

    [Test]
    public void PlayOpensTheArticleScreenWithTheHeadlineOptions()
    {
        string screen = _game.Command("play");

        Assert.That(screen, Does.Not.Contain("[Main menu]").And.Contain("[Article] wanted tone: " + _articles.titleTone));
        Assert.That(_articles.titleOptions.Select((title, i) => $"option {i}: {title}"), Has.All.Matches<string>(screen.Contains));
    }

    [Test]
    public void TabsSwitchTheOptionsKindColourAndWantedTone()
    {
        _game.Command("play");

        string screen = _game.Command("content");
        Assert.That(screen, Does.Contain("wanted tone: " + _articles.articleTone).And.Contain("option 0: " + _articles.articleOptions[0]));
        Assert.That(_articles.articleOptions, Has.All.Contains("<b>"));
        // Each tab tints the option buttons with its own colour constant.
        Assert.That(_game.Option(0).GetComponent<UnityEngine.UI.Image>().color, Is.EqualTo(Game.ContentColour));

        screen = _game.Command("picture");
        Assert.That(screen, Does.Contain("wanted tone: " + _articles.pictureTone).And.Contain("option 2: " + _articles.pictureOptions[2].name));
        Assert.That(_game.Option(2).GetComponent<UnityEngine.UI.Image>().color, Is.EqualTo(Game.PictureColour));
    }

    [Test]
    public void DragFillsOnlyAnEmptySlotOfTheOptionsKind()
    {
        _game.Command("play");

        // With the headline tab open, option 1 is a headline and cannot fill the content slot.
        Assert.That(_game.Command("drag 1 content"), Does.Contain("content: (empty)"));
        Assert.That(_game.Command("drag 1 header"), Does.Contain("header: " + _articles.titleOptions[1]));
        // A slot that is already filled ignores a second drag.
        Assert.That(_game.Command("drag 2 header"), Does.Contain("header: " + _articles.titleOptions[1]));
        Assert.That(_game.Article.HeaderIndex, Is.EqualTo(1));
    }

    [Test]
    public void ClickingAFilledSlotEmptiesItAndHidesPost()
    {
        _game.Command("play");
        Fill(true);
        Assert.That(_game.Screen(), Does.Contain("Post: shown"));

        string screen = _game.Command("remove content");
        Assert.That(screen, Does.Contain("content: (empty)").And.Contain("Post: hidden"));
        // Removing from an empty slot changes nothing, so the screen text stays the same.
        Assert.That(_game.Command("remove content"), Is.EqualTo(screen));
    }

    [Test]
    public void PostScoresEachPartAndDealsAFreshArticle()
    {
        _game.Command("play");
        Assert.That(_game.Command("post"), Does.StartWith("post: not shown"));
        Fill(true);
        _game.Command("remove picture");
        // Post disappears again once any slot is empty.
        Assert.That(_game.Command("post"), Does.StartWith("post: not shown"));
        // The picture tab must be open so the dragged index refers to a picture option.
        _game.Command("picture");
        _game.Command("drag " + ArticleManagerTests.Pick(Dealt().articlePictures, _articles.pictureTone, true) + " picture");

        string screen = _game.Command("post");
        Assert.That(_articles.totalMoney, Is.InRange(1200, 1797));
        Assert.That(_articles.totalClicks, Is.InRange(1500, 5997));
        Assert.That(screen, Does.Contain($"money: £{_articles.totalMoney}, views: {_articles.totalClicks}"));
        // After a post the slots clear and a new set of options is dealt.
        Assert.That(screen, Does.Contain("header: (empty)").And.Contain("option 0: " + _articles.titleOptions[0]));
    }

    [Test]
    public void ScoreShowsOnlyEveryFiveSeconds()
    {
        _game.Command("play");
        _articles.CompletedArticle(0, 0, 0);
        // Waits up to 260 steps of 0.02 seconds (5.2 seconds) for the score to appear; the
        // trailing comma stops a shorter number from matching the start of a longer one.
        for (int frame = 0; frame < 260 && !_game.Screen().Contains($"£{_articles.totalMoney},"); frame++)
        {
            Engine.Run(0.02f);
        }
        Assert.That(_game.Screen(), Does.Contain($"£{_articles.totalMoney},"));

        _articles.CompletedArticle(0, 0, 0);
        // After 4.9 seconds the new total is not on screen yet, and after 5.1 seconds it is.
        Engine.Run(4.9f);
        Assert.That(_game.Screen(), Does.Not.Contain($"£{_articles.totalMoney},"));
        Engine.Run(0.2f);
        Assert.That(_game.Screen(), Does.Contain($"£{_articles.totalMoney},"));
    }

    [Test]
    public void TheSixthPostOpensTheEndScreenWithTheTotalsAndItsQuit()
    {
        _game.Command("play");
        // Five wrong-tone posts all stay on the article screen; only the sixth ends the game.
        for (int article = 0; article < 5; article++)
        {
            Fill(false);
            Assert.That(_game.Command("post"), Does.Contain("[Article]").And.Not.Contain("[End]"));
        }
        Fill(false);

        string screen = _game.Command("post");
        Assert.That(screen, Does.Not.Contain("[Article]"));
        Assert.That(screen, Does.Contain($"[End]\nYou reached peak website traffic of {_articles.totalClicks} views per hour!"));
        Assert.That(screen, Does.Contain($"You generated £{_articles.totalMoney} per hour"));
        // Six wrong-tone articles keep the money total inside this range.
        Assert.That(_articles.totalMoney, Is.InRange(750, 3735));

        _game.Command("quit");
        Assert.That(Application.hasQuit);
    }

    [Test]
    public void QuitEndsTheGameFromTheMenuAndTheArticleScreen()
    {
        _game.Command("quit");
        Assert.That(Application.hasQuit);

        // A fresh game must reset the quit flag before the article-screen quit is tested.
        _game = new Game();
        _game.Command("play");
        Assert.That(Application.hasQuit, Is.False);
        _game.Command("quit");
        Assert.That(Application.hasQuit);
    }

    [Test]
    public void HowToPlayOpensFromTheMenuAndCloses()
    {
        Assert.That(_game.Command("back"), Does.StartWith("back: not shown"));
        Assert.That(_game.Command("howto"), Does.Contain("[How to play]"));
        // Play is not available while the how-to-play screen is open.
        Assert.That(_game.Command("play"), Does.StartWith("play: not shown"));
        Assert.That(_game.Command("back"), Does.Contain("[Main menu]").And.Not.Contain("[How to play]"));
    }

    /// <summary>
    /// Fills all three slots, opening each tab before dragging, since option indices refer to the
    /// tab that is open.
    /// </summary>
    private void Fill(bool rightTone)
    {
        LoadArticleData dealt = Dealt();
        _game.Command("headline");
        _game.Command("drag " + ArticleManagerTests.Pick(dealt.articleTitles, _articles.titleTone, rightTone) + " header");
        _game.Command("content");
        _game.Command("drag " + ArticleManagerTests.Pick(dealt.articleKeyword, _articles.articleTone, rightTone) + " content");
        _game.Command("picture");
        _game.Command("drag " + ArticleManagerTests.Pick(dealt.articlePictures, _articles.pictureTone, rightTone) + " picture");
    }

    private LoadArticleData Dealt()
    {
        // The data loader sits on the manager's object and holds the options that were dealt.
        return _articles.GetComponent<LoadArticleData>();
    }
}
