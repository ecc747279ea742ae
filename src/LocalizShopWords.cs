/*
 * Every frame copies eight localized strings into the shop labels by fixed keys, so the texts
 * follow whatever the localizer currently returns.
 */
using UnityEngine;

public class LocalizShopWords : MonoBehaviour {
		public UILabel lab_Speed;
		public UILabel lab_Accel;
		public UILabel lab_Control;
		public UILabel lab_Play;
		public UILabel lab_Buy;
		public UILabel lab_Loading;
		public UILabel labPlayOnTime;
		public UILabel lab_Lulka;
		/// <summary>
		/// With no Start method, the labels are first filled on the first frame this component
		/// runs.
		/// </summary>
		void Update () {
		// The three stat captions get a colon appended after lookup, while the other five labels
		// show the looked-up text unchanged.
		lab_Speed.text = Localizator.Instance.vivod["Speed"]+":";
		lab_Accel.text = Localizator.Instance.vivod["Acceleration"]+":";
		lab_Control.text = Localizator.Instance.vivod["Controlability"]+":";
		lab_Play.text = Localizator.Instance.vivod["Play"];
		lab_Buy.text = Localizator.Instance.vivod["Buy"];
		lab_Loading.text = Localizator.Instance.vivod["loading"];
		lab_Lulka.text = Localizator.Instance.vivod["lulka"];
		labPlayOnTime.text=Localizator.Instance.vivod["PlayTime"];
	}
}
