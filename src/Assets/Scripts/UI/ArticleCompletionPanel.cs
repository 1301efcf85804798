/*
 * Panel type that adds no behaviour beyond its UIPanel base class.
 */
using UnityEngine;

public class ArticleCompletionPanel : UIPanel
{
}
