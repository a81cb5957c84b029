using UnityEngine;

public class dragAndDropTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Drags only while the cursor is inside this sprite's bounds, so a fast mouse move can
        // leave the bounds and drop it.
        if (GetComponent<SpriteRenderer>().bounds.Contains(mousePosition))
        {
            if (Input.GetButton("Fire1"))
            {
                // z is forced to 0 because ScreenToWorldPoint returns the camera's z.
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            }
        }
    }
}
