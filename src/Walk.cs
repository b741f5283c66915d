using UnityEngine;

public class Walk : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// FixedUpdate runs on the physics timestep, not once per frame.
    /// </summary>
    void FixedUpdate()
    {

    }

    /// <summary>
    /// Unity calls this only when one collider is a trigger and a Rigidbody2D is involved.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {

    }
}
