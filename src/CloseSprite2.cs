/*
 * Each frame sets two labels to the localizer's day and night texts. Closing deactivates the
 * object, which stops those updates.
 */
using UnityEngine;

public class CloseSprite2 : MonoBehaviour {
	public UILabel lab_Day;
	public UILabel lab_Night;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		lab_Day.text=Localizator.Instance.vivod["day"];
		lab_Night.text=Localizator.Instance.vivod["night"];
	}
	
	public void Button_Close_Click()
	{
		gameObject.SetActive(false);
	}
}
