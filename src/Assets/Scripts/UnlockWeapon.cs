/*
 * Hides lock overlay images for weapon groups, and when the component starts it restores the
 * unlocks saved as PlayerPrefs flags.
 */
using UnityEngine;

public class UnlockWeapon : MonoBehaviour {

	public GameObject[] lockImage;
	public static bool[] isblock = new bool[8]; 

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so unsaved weapons stay locked; weapon4 also
		// triggers Unlock(4) in the loop below.
		if (PlayerPrefs.GetInt ("weapon4") > 0) {
			Unlock (5);
		}
		for (int x = 1; x <= 4; x++) {
			if (PlayerPrefs.GetInt ("weapon"+x) > 0) {
				Unlock (x);
			}
		}
	}

	/// <summary>
	/// Maps a group number to the lock images it hides; lockImage needs at least 8 entries, and
	/// unknown numbers do nothing.
	/// </summary>
	public void Unlock(int num) {
		switch (num) {
		case 1:
			lockImage [0].SetActive (false);
			lockImage [1].SetActive (false);
			lockImage [2].SetActive (false);
			break;
		case 2:
			lockImage [3].SetActive (false);
			lockImage [4].SetActive (false);
			lockImage [5].SetActive (false);
			break;
		case 3:
			lockImage [6].SetActive (false);
			lockImage [7].SetActive (false);
			break;
		case 4:
			lockImage [0].SetActive (false);
			break;
		case 5:
			lockImage [0].SetActive (false);
			lockImage [1].SetActive (false);
			lockImage [3].SetActive (false);
			lockImage [6].SetActive (false);
			lockImage [7].SetActive (false);
			break;
		default:
			break;
		}
	}
}
