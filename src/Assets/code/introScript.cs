/*
 * Sets the starting cash of 250 and debt of 3000, then after 13 seconds of the intro moves on to
 * the Trinket scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class introScript : MonoBehaviour
{
    private float timer;
    private float maxTime;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        maxTime = 13;
        GlobalStorage.Cash = 250;
        GlobalStorage.Debt = 3000;
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        if (timer > maxTime)
        {
            SceneManager.LoadScene("Trinket");
        }
    }
}
