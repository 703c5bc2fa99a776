/*
 * Steps backward and forward through a configured language list with wraparound, passing each
 * choice to Localization and showing the matching flag sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA
{
	public class MainMenu : MonoBehaviour
	{
		public SystemLanguage[] languages;
		public Sprite[] langSprites;
		public Image langImage;
		public Image langImageMini;
		public GameObject btnRateApp;
		public GameObject btnMoreGames;

		private int langId;

		public void NextLanguage()
		{
			if (langId < languages.Length - 1)
			{
				langId += 1;
			}
			else
			{
				langId = 0;
			}

			Localization.Instance.ChangeLanguage(languages[langId]);
			UpdateLangImage();
		}

		public void PrevLanguage()
		{
			if (langId > 0)
			{
				langId -= 1;
			}
			else
			{
				langId = languages.Length - 1;
			}
		
			Localization.Instance.ChangeLanguage(languages[langId]);
			UpdateLangImage();
		}

		private void Start()
		{
			UpdateLangImage();
		}

		private void UpdateLangImage()
		{
			// langId is copied back from Localization, so languages must be ordered by
			// Localization's numbering: with Russian as 1, NextLanguage from 0 asks for
			// languages[1], Localization sets 1, and langSprites[1] is shown.
			langId = Localization.Instance.langId;
			langImage.sprite = langSprites[langId];
			langImageMini.sprite = langSprites[langId];
		}

		public void OpenURL(string url)
		{
			Application.OpenURL(url);
		}
	}
}
