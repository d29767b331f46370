/*
 * Holds the UI label texts in three languages and returns the one asked for by a label's name.
 * Eng, Rus and De each fix a language index and hand it to Get, which looks the name up in one
 * dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// Texts of the UI labels, looked up by the label object's name: English, Russian, German. A name
/// it does not hold comes back as it is.
/// </summary>
public static class LocalizationDb {

	/// <summary>
	/// Each array holds English, Russian and German at indices 0, 1 and 2; an entry with fewer than
	/// three texts would make Get throw IndexOutOfRangeException for the missing language.
	/// </summary>
	static Dictionary<string, string[]> labels = new Dictionary<string, string[]> {
		// pause panel
		{ "PauseTitle", new [] { "Pause", "Пауза", "Pause" } },
		{ "BtnResume", new [] { "Resume", "Продолжить", "Fortsetzen" } },
		{ "BtnSettings", new [] { "Settings", "Настройки", "Einstellungen" } },
		{ "BtnShop", new [] { "Shop", "Магазин", "Shop" } },
		{ "BtnRestart", new [] { "Restart", "Заново", "Neustart" } },
		{ "BtnExit", new [] { "Main menu", "Главное меню", "Hauptmenü" } },
		// settings panel
		{ "SettingsTitle", new [] { "Settings", "Настройки", "Einstellungen" } },
		{ "CameraSpeedText", new [] { "Camera speed", "Скорость камеры", "Kamerageschwindigkeit" } },
		{ "VolumeText", new [] { "Volume", "Громкость", "Lautstärke" } },
		{ "BtnBack", new [] { "Back", "Назад", "Zurück" } },
		// shop panel
		{ "ShopTitle", new [] { "Shop", "Магазин", "Shop" } },
		{ "BtnNoAds", new [] { "Remove ads", "Убрать рекламу", "Werbung entfernen" } },
		// game over panel
		{ "GameOverTitle", new [] { "Game over", "Игра окончена", "Spiel vorbei" } },
		{ "BtnContinue", new [] { "Continue", "Продолжить", "Weiter" } },
		{ "BtnNextLevel", new [] { "Next level", "Следующий уровень", "Nächstes Level" } },
		// prompts and hints
		{ "UseText", new [] { "Use", "Использовать", "Benutzen" } },
		{ "TakeText", new [] { "Take", "Взять", "Nehmen" } },
		{ "ReloadText", new [] { "Reload", "Перезарядка", "Nachladen" } },
		{ "LoadingText", new [] { "Loading...", "Загрузка...", "Laden..." } },
		{ "KeyText", new [] { "You need a key", "Нужен ключ", "Du brauchst einen Schlüssel" } },
		{ "EnergyText", new [] { "No power", "Нет энергии", "Kein Strom" } },
		{ "KanistraText", new [] { "The generator needs fuel", "Генератору нужно топливо", "Der Generator braucht Treibstoff" } },
		{ "KranText", new [] { "The valve has no handle", "У вентиля нет ручки", "Dem Ventil fehlt der Griff" } },
		// comic
		{ "cx_StartText", new [] { "Start", "Начать", "Start" } },
	};

	public static string Eng (string name) { return Get (name, 0); }
	public static string Rus (string name) { return Get (name, 1); }
	public static string De (string name) { return Get (name, 2); }

	/// <summary>
	/// A null name throws ArgumentNullException from TryGetValue; matching is case-sensitive, so
	/// pausetitle comes back unchanged.
	/// </summary>
	static string Get (string name, int language) {
		string[] texts;
		if (labels.TryGetValue (name, out texts)) {
			return texts [language];
		}
		return name;
	}
}
