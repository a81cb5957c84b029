/*
 * Decides the outcome of each pickpocket attempt. Detected is called while the player stays inside
 * a watch zone, and it keeps a flag set for 0.1 seconds after the last call. A theft during that
 * time sends the game to the Police scene. Otherwise the victim's cash is added to the global
 * total and shown on the canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class theftLogic : MonoBehaviour
{
    private bool detected;
    private float detectedCooldownTimer;
    private float detectedCooldownLength;
    public GameObject canvasGUI;

    // Start is called before the first frame update
    void Start()
    {
        detected = false;
        detectedCooldownLength = 0.1f;
        detectedCooldownTimer = 0;
    }

    public void Detected()
    {
        detected = true;
        detectedCooldownTimer = detectedCooldownLength;
    }

    public bool PickPocketAttempt(personHandler personHandler)
    {
        bool didPickpocket = false;
        if (personHandler.hasCash())
        {
            if (detected)
            {
                SceneManager.LoadScene("Police");
            }
            else
            {
                int amount = personHandler.stealCash();
                GlobalStorage.Cash += amount;
                canvasGUI.GetComponent<uiHandler>().showAmountStolen(amount);
                didPickpocket = true;
            }
        }
        return didPickpocket;
        
      }

    // Update is called once per frame
    void Update()
    {
        if (detected)
        {
            // Counts down only while detected, and each new Detected call resets it to the full
            // 0.1 seconds.
            detectedCooldownTimer -= Time.deltaTime;
            if (detectedCooldownTimer <= 0)
            {
                detected = false;
            }
        }
    }
}
