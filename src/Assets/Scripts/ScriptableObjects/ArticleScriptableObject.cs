/*
 * Base asset that gives every title, picture and keyword entry a tone tag for scoring.
 */
using UnityEngine;

public class ArticleScriptableObject : ScriptableObject
{
    public ArticleToneType articleToneType;
}
