/*
 * Trigger on a passer-by that reports contact with the object named Player to theftLogic. It plays
 * its sound only when that attempt actually took cash, not when the person was empty or the theft
 * was seen.
 */
using UnityEngine;

public class stealZone : MonoBehaviour
{
    private theftLogic theftLogic;
    private personHandler personHandler;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        this.theftLogic = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<theftLogic>();
        this.personHandler = GetComponentInParent<personHandler>();
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name=="Player" && this.theftLogic.PickPocketAttempt(this.personHandler) )
        {
            audioSource.Play();
        }
    }

}
