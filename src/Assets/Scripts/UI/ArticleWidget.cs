/*
 * Tracks how many features of the article are filled and which option index went into each kind.
 * Added features arrive through ArticleFeature's static event. Clicking a filled header, content
 * or picture clears it, lowers the count and raises OnFeatureRemoved so the construction panel
 * hides its post button.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ArticleWidget : UIWidget
{
    [SerializeField] private TextMeshProUGUI _headerText = null;
    [SerializeField] private TextMeshProUGUI _contentText = null;
    [SerializeField] private Image _pictureImage = null;
    [SerializeField] private GameObject _postButton = null;

    public static Action OnFeatureRemoved;

    /// <summary>
    /// Each holds the last index added for its kind. Clearing a slot does not reset it, but
    /// refilling the slot overwrites it.
    /// </summary>
    public int HeaderIndex { get; private set; }
    public int ContentIndex { get; private set; }
    public int PictureIndex { get; private set; }

    /// <summary>
    /// Reaches three when one slot of each kind is filled, which is when posting is allowed.
    /// </summary>
    public int FeatureCount { get; set; } = 0;

    private void OnEnable()
    {
        ArticleFeature.OnFeatureAdded += CheckFeatureCompletion;
    }

    private void OnDisable()
    {
        ArticleFeature.OnFeatureAdded -= CheckFeatureCompletion;
    }

    public void OnHeaderClicked()
    {
        // Returning here keeps a click on an empty slot from lowering the count.
        if (_headerText.text == string.Empty)
        {
            return;
        }
        _headerText.text = string.Empty;
        FeatureCount--;

        OnFeatureRemoved?.Invoke();
    }

    public void OnContentClicked()
    {
        if (_contentText.text == string.Empty)
        {
            return;
        }
        _contentText.text = string.Empty;
        FeatureCount--;
        OnFeatureRemoved?.Invoke();
    }

    public void OnPictureClicked()
    {
        if (_pictureImage.sprite == null)
        {
            return;
        }
        _pictureImage.enabled = false;
        _pictureImage.sprite = null;
        FeatureCount--;
        OnFeatureRemoved?.Invoke();
    }

    /// <summary>
    /// Subscribed only while enabled, so the count follows additions made while this article is
    /// active.
    /// </summary>
    private void CheckFeatureCompletion(ArticleFeature.eArticleFeatureType featureType, int index)
    {
        FeatureCount++;

        switch (featureType)
        {
            case ArticleFeature.eArticleFeatureType.HEADER:

                HeaderIndex = index;

                break;
            case ArticleFeature.eArticleFeatureType.CONTENT:

                ContentIndex = index;

                break;
            case ArticleFeature.eArticleFeatureType.PICTURE:

                PictureIndex = index;

                break;
        }
    }
}
