/*
 * Defines fixed routes as an ordered list of point names, each mapped to a Vector2 step heading.
 * Subclasses fill both tables in their constructors, and callers read them through getOrderPoint
 * and getDirection.
 */
using System.Collections;
using UnityEngine;
public abstract class Strategy
{
    public class direction
    {
        public direction() { }
        public static Vector2 N = new Vector2(0f, 1f);
        public static Vector2 S = new Vector2(0f, -1f);
        public static Vector2 E = new Vector2(1f, 0f);
        public static Vector2 W = new Vector2(-1f, 0f);
        /// <summary>
        /// The diagonal steps are not normalized, so their length is about 1.414 rather than 1.
        /// </summary>
        public static Vector2 NE = new Vector2(1f, 1f);
        public static Vector2 SE = new Vector2(1f, -1f);
        public static Vector2 SW = new Vector2(-1f, -1f);
        public static Vector2 NW = new Vector2(-1f, 1f);
    }

    protected Hashtable pointDirections;

    protected string[] orderPoint;

    protected ArrayList path = new ArrayList();

    public string[] getOrderPoint()
    {
        return orderPoint;
    }
    public Vector2 getDirection(string point)
    {
        // A point with no entry gives null, and unboxing null into a Vector2 throws.
        return (Vector2)pointDirections[point];
    }


}

public class Diamond : Strategy
{
    public Diamond()
    {
        orderPoint = new string[4] { "2", "14", "22", "10" };
        // The capacity of 8 is only a starting size; four entries are stored.
        pointDirections = new Hashtable(8);
        pointDirections["2"] = direction.SE;
        pointDirections["14"] = direction.SW;
        pointDirections["22"] = direction.NW;
        pointDirections["10"] = direction.NE;
    }

}
public class Square : Strategy
{
    public Square()
    {
        orderPoint = new string[4] { "4", "24", "20", "0" };
        pointDirections = new Hashtable(8);
        pointDirections["4"] = direction.S;
        pointDirections["24"] = direction.W;
        pointDirections["20"] = direction.N;
        pointDirections["0"] = direction.E;
    }

}
