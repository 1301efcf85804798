/*
 * Asset pairing one headline with its tone, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New TitleObject", menuName = "ArticleComponentObjects/TitleObject")]
public class TitleScriptableObject : ArticleScriptableObject
{
    [TextArea] public string title;
}
