/*
 * Asset pairing one selectable picture with its tone, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New PictureObject", menuName = "ArticleComponentObjects/PictureObject")]
public class PictureScriptableObject : ArticleScriptableObject
{
    public Sprite picture;
}
