/*
 * Asset holding one article body plus the words to bold in it, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New KeywordObject", menuName = "ArticleComponentObjects/KeywordObject")]
public class KeywordScriptableObject : ArticleScriptableObject
{
   [TextArea] public string articleContent;
   public string[] keywords;
}
