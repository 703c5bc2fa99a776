/*
 * Opens the shop panel and hides the inventory and buttons when the left mouse button goes down
 * while the pointer is over a block item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlockItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
{
    /// <summary>
    /// Static, so one flag is shared by every BlockItem; CanvasManager.CloseShop also clears it.
    /// </summary>
    public static bool isActive;
    public GameObject shopPanel, invPanel, buttonsUI;

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0) && isActive)
        {
            shopPanel.SetActive(true);
            invPanel.SetActive(false);
            buttonsUI.SetActive(false);
            isActive = false;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        isActive = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        isActive = false;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isActive = false;
    }
}
