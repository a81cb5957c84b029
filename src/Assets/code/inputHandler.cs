/*
 * Moves and turns the player toward the point last clicked or held with Fire1. Update records the
 * target and raises the flags. FixedUpdate then walks toward the target at 3 units per second and
 * turns to face it once. The two feet animators run only while the player is moving.
 */
using UnityEngine;

public class inputHandler : MonoBehaviour
{
    private float moveSpeed;
    private Vector2 moveTarget;
    private bool moving;
    private bool rotating;
    public GameObject leftFoot;
    public GameObject rightFoot;

    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = 3f;
        moveTarget = transform.position;
        moving = false;
        leftFoot.GetComponent<Animator>().enabled = false;
        rightFoot.GetComponent<Animator>().enabled = false;
    }

    void FixedUpdate()
    {
        if (moving)
        {
            Vector2 newPosition = Vector2.MoveTowards(transform.position, moveTarget, moveSpeed * Time.deltaTime);

            // Within 0.03 units the walk ends and the feet stop, but the step computed above is
            // still applied, so the player lands on the target.
            if (Vector2.Distance(transform.position, moveTarget) < 0.03f)
            {
                moving = false;
                leftFoot.GetComponent<Animator>().enabled = false;
                rightFoot.GetComponent<Animator>().enabled = false;
            }

            transform.position = newPosition;
        }

        if (rotating)
        {
            Vector3 difference = new Vector3(moveTarget.x, moveTarget.y, 0);
            difference.x -= transform.position.x;
            difference.y -= transform.position.y;
            // Gives the heading in degrees from the player to the target, and minus 90 makes the
            // sprite's up axis point at it. For a target straight above, Atan2 gives 90, so the
            // rotation is 0.
            float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            float offsetDegrees = -90f; //rotational offset
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, rotZ + offsetDegrees));
            rotating = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Fire1"))
        {
            moveTarget = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
            moving = true;
            rotating = true;
            leftFoot.GetComponent<Animator>().enabled = true;
            rightFoot.GetComponent<Animator>().enabled = true;
        }
    }
}
