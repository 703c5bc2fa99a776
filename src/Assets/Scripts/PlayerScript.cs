/*
 * Keeps health and thirst on a 0 to 100 scale and passes each to its bar as a 0 to 1 fraction, at
 * Start and whenever a reward refills it to 100.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public Camera mainCamera;
    public BarScript healthBar, thirstBar;
    public float health = 100, thirst = 100;

    void Start()
    {
        healthBar.Value = health / 100;
        thirstBar.Value = thirst / 100;
    }

    public void AddHealthReward()
    {
        health = 100;
        healthBar.Value = health / 100;
    }

    public void AddThirstReward()
    {
        thirst = 100;
        thirstBar.Value = thirst / 100;
    }
}
