using UnityEngine;

public class watchZone : MonoBehaviour
{
    private theftLogic theftLogic;

    // Start is called before the first frame update
    void Start()
    {
        // Uses the first object tagged Player, which must have theftLogic.
        this.theftLogic = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<theftLogic>();
    }

    /// <summary>
    /// This fires on every physics step while overlapping, so detection holds for the overlap plus
    /// 0.1 s.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.name=="Player")
        {
            this.theftLogic.Detected();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
