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
		/// Refreshed each frame; all eight labels must be assigned.
		/// </summary>
		void Update () {
		// Stat names get a trailing colon; button and status labels don't.
		lab_Speed.text = Localizator.Instanse.vivod["Speed"]+":";
		lab_Accel.text = Localizator.Instanse.vivod["Acceleration"]+":";
		lab_Control.text = Localizator.Instanse.vivod["Controlability"]+":";
		lab_Play.text = Localizator.Instanse.vivod["Play"];
		lab_Buy.text = Localizator.Instanse.vivod["Buy"];
		lab_Loading.text = Localizator.Instanse.vivod["loading"];
		lab_Lulka.text = Localizator.Instanse.vivod["lulka"];
		labPlayOnTime.text=Localizator.Instanse.vivod["PlayTime"];
	}
}
