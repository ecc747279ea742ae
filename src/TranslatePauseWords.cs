/*
 * Sets the pause and lose screen labels once at start: Russian text when the device language is
 * Russian, and English for any other language.
 */
using UnityEngine;

public class TranslatePauseWords : MonoBehaviour
{
	public UILabel lab_Menu;

	public UILabel lab_Shop;

	public UILabel lab_Replay;

	public UILabel lab_Lose;

	private SystemLanguage lang;

	private void Start()
	{
		this.lang = Application.systemLanguage;
		if (this.lang == SystemLanguage.Russian)
		{
			this.lab_Menu.text = "Меню";
			this.lab_Shop.text = "Гараж";
			this.lab_Replay.text = "Переиграть";
			this.lab_Lose.text = "Ты проиграл";
		}
		else
		{
			this.lab_Menu.text = "Menu";
			this.lab_Shop.text = "Shop";
			this.lab_Replay.text = "Restart";
			this.lab_Lose.text = "You Lose!";
		}
	}
}
