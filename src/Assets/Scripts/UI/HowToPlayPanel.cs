using UnityEngine;

public class HowToPlayPanel : UIPanel
{
}
