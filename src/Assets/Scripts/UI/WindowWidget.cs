/*
 * Adds a pop-in scale to the widget fade: the window starts at zero scale, and Show and Hide run
 * the base fade alongside a scale coroutine stepping 0.1 per axis every 0.01 seconds.
 */
using System.Collections;
using UnityEngine;

public class WindowWidget : UIWidget
{
    protected override void Awake()
    {
        base.Awake();

        transform.localScale = Vector3.zero;
    }

    public override void Show()
    {
        base.Show();

        StartCoroutine(ScaleUp());
    }

    public override void Hide()
    {
        base.Hide();

        StartCoroutine(ScaleDown());
    }

    IEnumerator ScaleUp() 
    {
        // Stops once either x or y reaches 1, then snaps the scale to exactly one.
        while (transform.localScale.x < 1 && transform.localScale.y < 1) 
        {
            transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);    
            yield return new WaitForSeconds(0.01f);
        }

        transform.localScale = Vector3.one;
        _group.interactable = true;
    }

    IEnumerator ScaleDown() 
    {
        _group.interactable = false;

        while (transform.localScale.x > 0 && transform.localScale.y > 0) 
        {
            transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);    
            yield return new WaitForSeconds(0.01f);
        }

        // Snaps to zero so the window ends fully collapsed.
        transform.localScale = Vector3.zero;
    }
}
