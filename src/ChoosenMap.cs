/*
 * Each frame refills three map labels from the localizer by key. The buttons either hide this
 * panel or load a scene by build index.
 */
using UnityEngine;

public class ChoosenMap : MonoBehaviour {
	public UILabel name1;
	public UILabel name2;
	public UILabel name3;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		name1.text=Localizator.Instance.vivod["map1"];
		name2.text=Localizator.Instance.vivod["map2"];
		name3.text=Localizator.Instance.vivod["map3"];
	}
	
	public void Button_Close_Click()
	{
		gameObject.SetActive(false);
	}
	
	public void Button_Map1_Click()
	{		
		// The build indices do not follow button order: the first map loads scene 4, and the third
		// loads scene 5.
		Application.LoadLevel(4);
	}
	
	public void Button_Map2_Click()
	{
		Application.LoadLevel(2);
	}
	
	public void Button_Map3_Click()
	{
		Application.LoadLevel(5);		
	}
}
