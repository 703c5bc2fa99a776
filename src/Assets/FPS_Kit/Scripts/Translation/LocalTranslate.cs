/*
 * Puts one of six per-language strings into the Text on the same GameObject, chosen by
 * Localization.Instance.language; it runs at Start and again whenever Localization.ChangeLanguage
 * calls TranslateUi on each component it finds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA
{
	public class LocalTranslate : MonoBehaviour
	{
		public string English;
		public string Russian;
		public string German;
		public string Portuguese;
		public string Italian;
		public string Japanese;

		private void Start()
		{
			TranslateUi();
		}

		public void TranslateUi()
		{
			Text uiText = GetComponent<Text>();

			if (uiText != null)
			{
				uiText.text = Translate();
			}
		}
	
		public string Translate()
		{
			// English and any language without a case below keep this value.
			string text = English;

			switch (Localization.Instance.language)
			{
				case SystemLanguage.Russian:
					// An empty entry is replaced by the English string, so later calls reuse it
					// from the field.
					if (Russian == string.Empty) Russian = English;
					text = Russian;
					break;
				case SystemLanguage.Portuguese:
					if (Portuguese == string.Empty) Portuguese = English;
					text = Portuguese;
					break;
				case SystemLanguage.German:
					if (German == string.Empty) German = English;
					text = German;
					break;
				case SystemLanguage.Italian:
					if (Italian == string.Empty) Italian = English;
					text = Italian;
					break;
				case SystemLanguage.Japanese:
					if (Japanese == string.Empty) Japanese = English;
					text = Japanese;
					break;

			default:
					break;
			}

			return text;
		}
	}
}
