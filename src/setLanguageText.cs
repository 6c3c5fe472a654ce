using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its label in the language saved under Selectedlanguage. Language 0 is the text as
/// written; language n shows Translations[n - 1] where there is one.
/// </summary>
public class setLanguageText : MonoBehaviour {

	public static string Selectedlanguage = "Selectedlanguage";
	public string[] Translations = new string[0];

	public void OnEnable()
	{
		int language = PlayerPrefs.GetInt (Selectedlanguage);
		if(language > 0 && language <= Translations.Length)
		{
			GetComponent<Text> ().text = Translations [language - 1];
		}
	}
}
