/*
 * Moves a menu bubble: a random size, then a rise of 2 units/s with a sine sway of 0.8 amplitude
 * and a 2-second period. The bubble is destroyed above y 7.
 */
using UnityEngine;

public class bulleMenu : MonoBehaviour
{
    private float frequency;
    private float amplitude;

    void Start ()
    {
        float randomScale = Random.Range(0.2f, 1.0f);
        this.transform.localScale = new Vector3(randomScale, randomScale, 0);
        transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
        this.frequency = 0.5f;
        this.amplitude = 0.8f;
    }

    void Update ()
    {
        // Adding the sine's change since the last frame keeps the offset equal to 0.8·sin(πt)
        // without storing a start position.
        transform.position += transform.up * this.amplitude * (Mathf.Sin(2 * Mathf.PI * this.frequency * Time.time) - Mathf.Sin(2 * Mathf.PI * this.frequency * (Time.time - Time.deltaTime)));
        transform.Translate(Vector3.right * 2 * Time.deltaTime);

        if (transform.position.y > 7)
        {
            Destroy(this.gameObject);
        }
    }
}
