/*
 * Button handlers that add block stock to the static LandscapeSystem.amountBlocks counts and
 * unlock weapon groups through UnlockWeapon, saving each unlock as a PlayerPrefs flag.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {
	
	public UnlockWeapon unlock;

	public void Button1() {

		// Every amountBlocks index used here, 0 to 4, must exist or an IndexOutOfRangeException is
		// thrown.
		LandscapeSystem.amountBlocks [3] += 5;
		LandscapeSystem.amountBlocks [4] += 5;
		LandscapeSystem.amountBlocks [2] += 5;
	}

	public void Button2() {
		unlock.Unlock (1);
		// Saving the flag lets UnlockWeapon.Start call Unlock(1) again on the next load.
		PlayerPrefs.SetInt ("weapon1", 1);
		LandscapeSystem.amountBlocks [3] += 20;
		LandscapeSystem.amountBlocks [4] += 20;
		LandscapeSystem.amountBlocks [2] += 20;
		LandscapeSystem.amountBlocks [1] += 20;
		LandscapeSystem.amountBlocks [0] += 20;
	}

	public void Button3() {
		unlock.Unlock (2);
		PlayerPrefs.SetInt ("weapon2", 1);
		LandscapeSystem.amountBlocks [3] += 5;
		LandscapeSystem.amountBlocks [4] += 5;
		LandscapeSystem.amountBlocks [2] += 5;
		LandscapeSystem.amountBlocks [1] += 5;
		LandscapeSystem.amountBlocks [0] += 5;
	}

	public void Button4() {
		unlock.Unlock (3);
		PlayerPrefs.SetInt ("weapon3", 1);
		LandscapeSystem.amountBlocks [3] += 10;
		LandscapeSystem.amountBlocks [4] += 10;
		LandscapeSystem.amountBlocks [2] += 10;
	}
}
