/*
 * Runs a 40-second round: each physics step has a 1 in 100 chance to spawn a person, and when time
 * runs out the Trinket scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainGame : MonoBehaviour
{
    public GameObject person;
    private float initializationTime;
    private float maxGameTime;

    // Start is called before the first frame update
    void Start()
    {
        initializationTime = Time.timeSinceLevelLoad;
        maxGameTime = 40;
    }

    void FixedUpdate()
    {
        if (Random.Range(0,100)==0)
        {
            Instantiate(person);    
        }
        if (Time.timeSinceLevelLoad - initializationTime > maxGameTime)
        {
            SceneManager.LoadScene("Trinket");
        }
    }
}
