/*
 * Keeps one persistent instance that holds the current language and a number for it, langId, which
 * MainMenu uses as an index into its flag sprites. Awake picks the system language unless isTest
 * keeps the inspector value, and ChangeLanguage sets a new language and retranslates
 * LocalTranslate components.
 */
using UnityEngine;

namespace RENNOTIA
{
	public class Localization : MonoBehaviour
	{
		private static Localization instance;
		public SystemLanguage language;
		public bool isTest;
		public int langId;

		/// <summary>
		/// Returns null until some Localization has run Awake; unlike Advertisement.Instance it
		/// creates nothing.
		/// </summary>
		public static Localization Instance
		{
			get { return instance; }
		}
		private void Awake()
		{
			if (instance == null)
			{
				instance = this;
				DontDestroyOnLoad(gameObject);
				Init();
			}
			else
			{
				Debug.LogWarning("<color=green>RENNOTIA::Localization::instance is already created. Delete duplicate.</color>");
				Destroy(gameObject);
			}
		}

		private void Init()
		{
			if (isTest == false)
			{
				language = Application.systemLanguage;
			}

			// Change numbering of languages below
			switch (language)
			{
				case SystemLanguage.Russian:
					langId = 1;
					break;
				case SystemLanguage.Portuguese:
					langId = 2;
					break;
				case SystemLanguage.German:
					langId = 3;
					break;
				case SystemLanguage.Italian:
					langId = 4;
					break;
				case SystemLanguage.Japanese:
					langId = 5;
					break;

			// Here langId keeps its inspector value, while ChangeLanguage sets it to 0 for
			// unlisted languages such as English.
			default:
					break;
			}
		}

		public void ChangeLanguage(SystemLanguage newLanguage)
		{
			language = newLanguage;

			// Change numbering of languages below
			switch (language)
			{
				case SystemLanguage.Russian:
					langId = 1;
					break;
				case SystemLanguage.Portuguese:
					langId = 2;
					break;
				case SystemLanguage.German:
					langId = 3;
					break;
				case SystemLanguage.Italian:
					langId = 4;
					break;
				case SystemLanguage.Japanese:
					langId = 5;
					break;

				default:
					langId = 0;
					break;
			}

			// FindObjectsOfType returns only active objects, so inactive LocalTranslate components
			// are not refreshed here.
			LocalTranslate[] localTranslates = FindObjectsOfType<LocalTranslate>();

			foreach (LocalTranslate localTranslate in localTranslates)
			{
				localTranslate.TranslateUi();
			}
		}
	}
}
