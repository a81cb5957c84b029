/*
 * Drives one passer-by. Start rolls its cash, speed and type, then picks a direction and a spawn
 * point. Update walks it toward the opposite spawner while it faces its path. theftLogic reads and
 * empties its cash through hasCash and stealCash.
 */
using UnityEngine;

public class personHandler : MonoBehaviour
{
    private float moveSpeed;
    private float initializationTime;
    private Vector2 moveTarget;
    private bool movingUp;
    private int cash;
    public Collider2D stealZone;
    public Collider2D watchZone;

    public Sprite rich;

    // Start is called before the first frame update
    void Start()
    {
        cash = Random.Range(30, 90);
        moveSpeed = Random.Range(0.8f, 1.2f);
        initializationTime = Time.timeSinceLevelLoad;

        // Rolls an integer from 0 to 9. A 1 makes a smaller, poorer person with a wider speed
        // spread, and a 2 makes a faster rich one with the rich sprite. Any other value keeps the
        // normal roll of 30 to 89 cash.
        int dice = Random.Range(0, 10);
        if (dice == 1)
        {
            transform.localScale -= new Vector3(0.3f, 0.3f, 0);
            moveSpeed = Random.Range(0.3f, 1.8f);
            cash = Random.Range(5, 40);
        }
        else if (dice == 2)
        {
            moveSpeed = Random.Range(1.4f, 1.8f);
            cash = Random.Range(120, 240);
            gameObject.GetComponent<SpriteRenderer>().sprite = rich;
        }


        if (Random.Range(0, 2) == 1)
        {
            movingUp = true;
        }
        else
        {
            movingUp = false;
        }

        if (movingUp)
        {
            // The spawners are found by name in the scene, so objects named spawnerTop and
            // spawnerBottom must exist.
            moveTarget = GameObject.Find("spawnerTop").transform.position;
            transform.position = GameObject.Find("spawnerBottom").transform.position;
        }
        else
        {
            moveTarget = GameObject.Find("spawnerBottom").transform.position;
            transform.position = GameObject.Find("spawnerTop").transform.position;
        }

        if (Random.Range(0, 10) == 0)
        {
            // One in ten people copies itself, and the copy runs this Start too, re-rolling its
            // own values and possibly copying again.
            Instantiate(gameObject);
        }
    }


    private void UpdatePositionAndRotation()
    {
        Vector2 newPosition = Vector2.MoveTowards(transform.position, moveTarget, moveSpeed * Time.deltaTime);

        // Removal waits 4 seconds after spawning, so a person who starts outside the band between
        // y -5 and 6 is not destroyed at once. The check uses the position from before this
        // frame's step.
        if (Time.timeSinceLevelLoad - initializationTime > 4)
        {
            if (transform.position.y > 6 || transform.position.y < -5)
            {
                Destroy(gameObject);
            }
        }

        transform.position = newPosition;
        Vector3 difference = new Vector3(moveTarget.x, moveTarget.y, 0);
        difference.x -= transform.position.x;
        difference.y -= transform.position.y;
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        float offsetDegrees = -90f; //rotational offset
        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, rotZ + offsetDegrees));
    }

    public bool hasCash()
    {
        if (cash > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int stealCash()
    {
        int amount = cash;
        cash = 0;
        return amount;
    }

    private void PickPocketAttempt()
    {
        if(cash>0)
        {
            GlobalStorage.Cash += cash;
            cash = 0;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        UpdatePositionAndRotation();
    }
}
