/*
 * Copies a fill value set through the write-only Value property into the assigned Image's
 * fillAmount each frame, writing only when the two differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarScript : MonoBehaviour
{
    [SerializeField]
    private float fillAmount;
    [SerializeField]
    private Image content;
    private void Start()
    {
    }


    private void Update()
    {
        HandleBar();
    }

    private void HandleBar()
    {
        if(fillAmount != content.fillAmount)
        {
            content.fillAmount = fillAmount;
        }
    }

    public float Value
    {
        set
        {
            fillAmount = value;
        }
    }
}
