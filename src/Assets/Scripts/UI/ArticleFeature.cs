/*
 * A drop slot on the article for one kind of feature. SetFeature fills the slot only while it is
 * empty, and only with the data its kind uses. It then raises OnFeatureAdded with the kind and the
 * option index so ArticleWidget can count the feature and record the choice.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ArticleFeature : MonoBehaviour
{
    public enum eArticleFeatureType
    {
        HEADER,
        CONTENT,
        PICTURE
    }

    public eArticleFeatureType FeatureType
    {
        get { return _featureType; }
    }

    /// <summary>
    /// Static, so every listener hears additions from any slot.
    /// </summary>
    public static Action<eArticleFeatureType, int> OnFeatureAdded;

    [SerializeField] private TextMeshProUGUI _featureText = null;
    [SerializeField] private Image _featureImage = null;
    [SerializeField] private eArticleFeatureType _featureType;

    public void SetFeature(string featureText, Sprite featureImage, int _index)
    {
        // Picture slots ignore the text argument and text slots ignore the sprite. Calling this on
        // a filled slot has no effect and raises no event.
        switch (_featureType)
        {
            case eArticleFeatureType.HEADER:
                if (_featureText != null && _featureText.text == string.Empty)
                {
                    _featureText.text = featureText;
                    OnFeatureAdded?.Invoke(eArticleFeatureType.HEADER, _index);
                }
                    break;
            case eArticleFeatureType.CONTENT:
                if (_featureText != null && _featureText.text == string.Empty)
                {
                    _featureText.text = featureText;
                    OnFeatureAdded?.Invoke(eArticleFeatureType.CONTENT, _index);
                }
                    break;
            case eArticleFeatureType.PICTURE:
                if (_featureImage != null && _featureImage.sprite == null)
                {
                    _featureImage.sprite = featureImage;
                    // Re-enabled because clearing the picture on the article disables the image.
                    _featureImage.enabled = true;
                    OnFeatureAdded?.Invoke(eArticleFeatureType.PICTURE, _index);
                }
                break;
        }
    }
}
