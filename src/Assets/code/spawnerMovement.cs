using UnityEngine;

public class spawnerMovement : MonoBehaviour
{
    private float xmax;
    private float xmin;

    // Start is called before the first frame update
    void Start()
    {
        xmax = 2;
        xmin = -2;
    }

    void FixedUpdate()
    {
        // Jumps to a random x between -2 and 2 on every physics tick and keeps y.
        transform.position = new Vector2(Random.Range(xmin, xmax), transform.position.y);
    }
}
