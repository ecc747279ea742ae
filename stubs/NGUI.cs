// Stand-in for NGUI's widgets: the fields of the label, sprite and progress bar that the game's scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1f;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}
