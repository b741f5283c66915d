/*
 * Holds one link to the next point object, written by Map.setPattern.
 */
using UnityEngine;

public class point : MonoBehaviour
{
    protected GameObject nextPoint;

    public GameObject getNextPoint ()
    {
        return this.nextPoint;
    }

    public void setNextPoint (GameObject point)
    {
        this.nextPoint = point;
    }
}
