/*
 * Switches the game's UI panels on and off and reloads scenes. Opening an overlay (pause, shop,
 * death, or the starter pack offered 5 s after Start) recentres the joystick, releases Fire1 and
 * hides the buttons and stick, and closing pause or shop shows them again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class CanvasManager : MonoBehaviour
{
    public GameObject invUI, pauseUI, deathUI;
    public Text[] amountBlocksText;
    public GameObject buttonsUI, stickUI;
    public GameObject shopPanel, startPackPanel, nightPackPanel;
    public Joystick _joystick;
    public RENNOTIA.Store store;
    // Start is called before the first frame update
    void Start()
    {
        // Only the counter at index 5 is filled at Start; OpenInv fills all of them from
        // LandscapeSystem.amountBlocks.
        amountBlocksText[5].text = LandscapeSystem.amountBlocks[5].ToString();
        StartCoroutine(StartKit());
    }
    public void OpenInv()
    {
        _joystick.transform.position = _joystick.m_StartPos;
        // amountBlocksText must not be longer than LandscapeSystem.amountBlocks, since each index
        // is read from it.
        for (int i = 0; i < amountBlocksText.Length; i++)
        {
            amountBlocksText[i].text = LandscapeSystem.amountBlocks[i].ToString();
        }
        invUI.SetActive(true);
    }

    public void CloseInv()
    {
        invUI.SetActive(false);
    }

    public void OnPause()
    {
        _joystick.transform.position = _joystick.m_StartPos;
        // Releasing Fire1 stops a held fire press from staying active while the controls are
        // hidden.
        CrossPlatformInputManager.SetButtonUp("Fire1");
        buttonsUI.SetActive(false);
        stickUI.SetActive(false);
        pauseUI.SetActive(true);
    }
    public void ClosePause()
    {
        buttonsUI.SetActive(true);
        stickUI.SetActive(true);
        pauseUI.SetActive(false);
    }
    public void QuitGame()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    public void OnShop(GameObject panel)
    {
        _joystick.transform.position = _joystick.m_StartPos;
        CrossPlatformInputManager.SetButtonUp("Fire1");
        panel.SetActive(true);
        buttonsUI.SetActive(false);
        stickUI.SetActive(false);
    }

    public void CloseShop(GameObject panel)
    {
        panel.SetActive(false);
        buttonsUI.SetActive(true);
        stickUI.SetActive(true);
        // Clearing the shared flag keeps the next click from reopening the shop through
        // BlockItem.Update.
        BlockItem.isActive = false;
    }

    public void Death()
    {
        _joystick.transform.position = _joystick.m_StartPos;
        CrossPlatformInputManager.SetButtonUp("Fire1");
        buttonsUI.SetActive(false);
        stickUI.SetActive(false);
        deathUI.SetActive(true);
    }

    public void Restart()
    {
        SceneManager.LoadScene("Game");
    }

    private IEnumerator StartKit()
    {
        yield return new WaitForSeconds(5);

        store.UpdatePrice();
        CrossPlatformInputManager.SetButtonUp("Fire1");
        _joystick.transform.position = _joystick.m_StartPos;
        startPackPanel.SetActive(true);
        buttonsUI.SetActive(false);
        stickUI.SetActive(false);
    }
}
