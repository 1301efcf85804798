/*
 * Base widget that starts hidden and fades its CanvasGroup by 0.1 alpha every 0.01 seconds; Awake,
 * Show and Hide are virtual so subclasses can add to them after calling base.
 */
using System.Collections;
using UnityEngine;


public class UIWidget: MonoBehaviour
{
    [SerializeField] protected CanvasGroup _group;

    protected virtual void Awake()
    {
        _group.alpha = 0;
        _group.interactable = false;
        _group.blocksRaycasts = false;
    }

    public virtual void Show()
    {
        StartCoroutine(FadeIn());
    }

    public virtual void Hide() 
    {
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeIn()
    {
        while (_group.alpha < 1)
        {
            _group.alpha += 0.1f;
            yield return new WaitForSeconds(0.01f);
        }

        // Input turns on only after the fade loop ends.
        _group.interactable = true;
        _group.blocksRaycasts = true;
    }

    IEnumerator FadeOut()
    {
        // Input goes off first, so the widget ignores clicks while it fades out.
        _group.interactable = false;
        _group.blocksRaycasts = false;

        while (_group.alpha > 0)
        {
            _group.alpha -= 0.1f;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
