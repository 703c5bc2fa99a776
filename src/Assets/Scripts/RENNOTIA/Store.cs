using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA
{
	public class Store : MonoBehaviour
	{
		// One per pack of StorePacks, in its order
		public Text[] priceTexts;
		public string[] prices;

		public void UpdatePrice()
		{
			// prices needs at least as many entries as priceTexts.
			for (int i = 0; i < priceTexts.Length; i++)
			{
				priceTexts[i].text = prices[i];
			}
		}
	}
}
