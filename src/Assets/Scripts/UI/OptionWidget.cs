/*
 * A draggable choice card. Pressing lifts it under the drag transform, and dragging follows the
 * pointer inside the GUI rectangle while tilting with horizontal mouse motion. The 2D trigger
 * callbacks track which article slot the card overlaps. Releasing fills that slot if its kind
 * matches the card's current kind, then returns the card to its original parent, order and
 * position.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OptionWidget : UIWidget, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [SerializeField] private Transform _dragTransform;
    [SerializeField] private Transform _optionsTransform;
    [SerializeField] private TextMeshProUGUI _optionText;
    [SerializeField] private Image _optionImage;
    /// <summary>
    /// Sets how fast the drag tilt eases back to upright each frame.
    /// </summary>
    [SerializeField] private float _rotationSettleRate = 12.0f;
    [SerializeField] private float _rotationStrength = 2.5f;

    public TextMeshProUGUI OptionText
    {
        get { return _optionText; }
    }
    public Image OptionImage
    {
        get { return _optionImage; } 
    }
    public ArticleFeature.eArticleFeatureType OptionFeatureType { get; set; }

    /// <summary>
    /// Taken from UIController in Start and used as the bounds for dragged positions.
    /// </summary>
    private RectTransform _GUIRect = null;
    private Vector3 _resetPosition;
    private int _index = 0;
    private bool _isDragging = false;
    private ArticleFeature _selectedFeature = null;

    private void Start()
    {
        _GUIRect = UIController.Instance.GUIRect;
        transform.rotation = Quaternion.identity;
    }

    private void Update()
    {
        if (_isDragging)
        {
            transform.localRotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.deltaTime * _rotationSettleRate);
        }
    }

    /// <summary>
    /// Records the slot under the card on each physics step. A collider without an ArticleFeature
    /// component yields null.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        _selectedFeature = collision.GetComponent<ArticleFeature>();
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        _selectedFeature = null;
    }

    /// <summary>
    /// Wide 500 by 100 shape used for headline and content cards.
    /// </summary>
    public void Expand()
    {
        (transform as RectTransform).sizeDelta = new Vector2(500, 100.0f);
    }

    public void Contract()
    {
        (transform as RectTransform).sizeDelta = new Vector2(100, 100);
    }

    public void SetTracking(Transform dragTransform, int index)
    {
        _index = index;
        _dragTransform = dragTransform;
        // The current parent is remembered as the home layout to return to after a drag.
        _optionsTransform = transform.parent;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _resetPosition = transform.position;
        // Reparenting pulls the card out of the layout so it can move freely.
        transform.SetParent(_dragTransform);
        _isDragging = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        RectTransform rectTransform = transform as RectTransform;
        // The pointer position is shifted by a fixed offset, then clamped so the card stays inside
        // the GUI rectangle.
        Vector2 guiPosition = eventData.position + new Vector2(-850, -575);
            guiPosition.x = Mathf.Clamp(guiPosition.x, _GUIRect.rect.xMin, _GUIRect.rect.xMax);
            guiPosition.y = Mathf.Clamp(guiPosition.y, _GUIRect.rect.yMin, _GUIRect.rect.yMax);
        rectTransform.anchoredPosition = guiPosition;

        // Tilts the card by horizontal mouse movement times _rotationStrength, and Update eases
        // the tilt back toward upright.
        rectTransform.Rotate(Vector3.back, Input.GetAxis("Mouse X") * _rotationStrength, Space.Self);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_selectedFeature != null)
        {
            // A card fills only a slot of its own kind, so a headline card dropped on a picture
            // slot does nothing.
            if (_selectedFeature.FeatureType == OptionFeatureType)
                _selectedFeature.SetFeature(OptionText.text, OptionImage.sprite, _index);
        }

        transform.SetParent(_optionsTransform);
        // Restores the card's place in the layout, keeping card order equal to index.
        transform.SetSiblingIndex(_index);
        transform.position = _resetPosition;
        transform.rotation = Quaternion.identity;

        _isDragging = false;
    }

}
