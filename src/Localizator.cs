/*
 * Holds a Russian and an English word for each key, filled once into two dictionaries when the
 * single Instance is built. vivod picks one of them by Application.systemLanguage at every read,
 * so a change of language shows in the next lookup. A key that is not in the table is in neither
 * dictionary, and indexing vivod with it throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localizator
{
	// Each key with its Russian word, then its English word.
	private static readonly string[,] words =
	{
		{ "map1", "Город", "City" },
		{ "map2", "Трасса", "Highway" },
		{ "map3", "Деревня", "Village" },
		{ "day", "День", "Day" },
		{ "night", "Ночь", "Night" },
		{ "Speed", "Скорость", "Speed" },
		{ "Acceleration", "Ускорение", "Acceleration" },
		{ "Controlability", "Управляемость", "Handling" },
		{ "Play", "Играть", "Play" },
		{ "Buy", "Купить", "Buy" },
		{ "loading", "Загрузка...", "Loading..." },
		{ "lulka", "Люлька", "Sidecar" },
		{ "PlayTime", "На время", "Time trial" }
	};

	public static readonly Localizator Instance = new Localizator();

	private readonly Dictionary<string, string> russian = new Dictionary<string, string>();

	private readonly Dictionary<string, string> english = new Dictionary<string, string>();

	private Localizator()
	{
		// A key listed twice keeps the words of its last row.
		for (int i = 0; i < Localizator.words.GetLength(0); i++)
		{
			this.russian[Localizator.words[i, 0]] = Localizator.words[i, 1];
			this.english[Localizator.words[i, 0]] = Localizator.words[i, 2];
		}
	}

	// The words of the system language at each read: Russian for Russian, English otherwise.
	public Dictionary<string, string> vivod
	{
		get
		{
			return Application.systemLanguage == SystemLanguage.Russian ? this.russian : this.english;
		}
	}
}
