/*
 * Links 28 scene objects named "0" to "27" into chains by giving each object's point component a
 * next point. Each pattern class fills a table of object name to next object name. Map builds one
 * of each of the five patterns, applies a random one at Start, and applies a different one each
 * time ControllerScript calls nextPattern. Every object named "0" to "27" must exist with a point
 * component before Start runs, since setPattern looks them up without checks.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base for the link tables: subclasses must fill points in their constructor, since the base
/// leaves it null.
/// </summary>
public abstract class patternAbstrait
{
    protected Hashtable points;

    protected patternAbstrait()
    {
        
    }

    /// <summary>
    /// Returns the table object itself; setPattern only reads it.
    /// </summary>
    public Hashtable getPoints()
    {
        return points;
    }
}

public class patternCarre : patternAbstrait
{
    /// <summary>
    /// Keys and values are object names stored as strings, read back with a string cast in
    /// setPattern. Following links from "0" gives 0, 1, 2, 3, 4, 5, 6, 13, 20, 27, 26, 25, 24, 23,
    /// 22, 21, 14, 7 and back to 0, a closed loop. The remaining names, such as 8 to 1 or 12 to 13,
    /// feed into it.
    /// </summary>
    public patternCarre()
    {
        this.points = new Hashtable();
        this.points["0"] = "1";
        this.points["1"] = "2";
        this.points["2"] = "3";
        this.points["3"] = "4";
        this.points["4"] = "5";
        this.points["5"] = "6";
        this.points["6"] = "13";
        this.points["7"] = "0";
        this.points["8"] = "1";
        this.points["9"] = "2";
        this.points["10"] = "3";
        this.points["11"] = "4";
        this.points["12"] = "13";
        this.points["13"] = "20";
        this.points["14"] = "7";
        this.points["15"] = "14";
        this.points["16"] = "22";
        this.points["17"] = "23";
        this.points["18"] = "24";
        this.points["19"] = "25";
        this.points["20"] = "27";
        this.points["21"] = "14";
        this.points["22"] = "21";
        this.points["23"] = "22";
        this.points["24"] = "23";
        this.points["25"] = "24";
        this.points["26"] = "25";
        this.points["27"] = "26";
    }
}

public class patternDiamant : patternAbstrait
{
    /// <summary>
    /// Several names share a target here, such as 4, 5, 6, 11 and 13 all leading to 12. Following
    /// links from "0" enters the loop 1, 2, 3, 4, 12, 18, 24, 23, 15, 7 and back to 1, so "0"
    /// itself is never reached again.
    /// </summary>
    public patternDiamant()
    {
        this.points = new Hashtable();
        this.points["0"] = "1";
        this.points["1"] = "2";
        this.points["2"] = "3";
        this.points["3"] = "4";
        this.points["4"] = "12";
        this.points["5"] = "12";
        this.points["6"] = "12";
        this.points["7"] = "1";
        this.points["8"] = "1";
        this.points["9"] = "2";
        this.points["10"] = "3";
        this.points["11"] = "12";
        this.points["12"] = "18";
        this.points["13"] = "12";
        this.points["14"] = "7";
        this.points["15"] = "7";
        this.points["16"] = "15";
        this.points["17"] = "16";
        this.points["18"] = "24";
        this.points["19"] = "18";
        this.points["20"] = "19";
        this.points["21"] = "15";
        this.points["22"] = "15";
        this.points["23"] = "15";
        this.points["24"] = "23";
        this.points["25"] = "24";
        this.points["26"] = "25";
        this.points["27"] = "26";
    }
}

public class patternPoisson : patternAbstrait
{
    /// <summary>
    /// Following links from "0" gives 0, 8, 9, 3, 4, 5, 13, 20, 26, 25, 24, 16, 15, 21, 14, 7 and
    /// back to 0. Names off that loop, such as 1 to 9 or 6 to 13, join it.
    /// </summary>
    public patternPoisson()
    {
        this.points = new Hashtable();
        this.points["0"] = "8";
        this.points["1"] = "9";
        this.points["2"] = "3";
        this.points["3"] = "4";
        this.points["4"] = "5";
        this.points["5"] = "13";
        this.points["6"] = "13";
        this.points["7"] = "0";
        this.points["8"] = "9";
        this.points["9"] = "3";
        this.points["10"] = "4";
        this.points["11"] = "5";
        this.points["12"] = "13";
        this.points["13"] = "20";
        this.points["14"] = "7";
        this.points["15"] = "21";
        this.points["16"] = "15";
        this.points["17"] = "16";
        this.points["18"] = "24";
        this.points["19"] = "25";
        this.points["20"] = "26";
        this.points["21"] = "14";
        this.points["22"] = "21";
        this.points["23"] = "15";
        this.points["24"] = "16";
        this.points["25"] = "24";
        this.points["26"] = "25";
        this.points["27"] = "26";
    }   
}

public class patternTriangle : patternAbstrait
{
    /// <summary>
    /// Following links from "0" runs 0, 1, 2, 3, then the loop 3, 11, 19, 27, 26, 25, 24, 23, 22,
    /// 21, 15, 9 and back to 3. Five names lead to 19 and two to 9.
    /// </summary>
    public patternTriangle()
    {
        this.points = new Hashtable();
        this.points["0"] = "1";
        this.points["1"] = "2";
        this.points["2"] = "3";
        this.points["3"] = "11";
        this.points["4"] = "11";
        this.points["5"] = "12";
        this.points["6"] = "12";
        this.points["7"] = "8";
        this.points["8"] = "9";
        this.points["9"] = "3";
        this.points["10"] = "11";
        this.points["11"] = "19";
        this.points["12"] = "19";
        this.points["13"] = "19";
        this.points["14"] = "15";
        this.points["15"] = "9";
        this.points["16"] = "9";
        this.points["17"] = "23";
        this.points["18"] = "19";
        this.points["19"] = "27";
        this.points["20"] = "26";
        this.points["21"] = "15";
        this.points["22"] = "21";
        this.points["23"] = "22";
        this.points["24"] = "23";
        this.points["25"] = "24";
        this.points["26"] = "25";
        this.points["27"] = "26";
    }
}

public class patternZiguigui : patternAbstrait
{
    /// <summary>
    /// Following links from "0" runs 0 and then the loop 1, 9, 3, 4, 10, 11, 19, 25, 17, 23, 24,
    /// 16, 15, 21, 14, 7 and back to 1.
    /// </summary>
    public patternZiguigui()
    {
        this.points = new Hashtable();
        this.points["0"] = "1";
        this.points["1"] = "9";
        this.points["2"] = "3";
        this.points["3"] = "4";
        this.points["4"] = "10";
        this.points["5"] = "11";
        this.points["6"] = "13";
        this.points["7"] = "1";
        this.points["8"] = "2";
        this.points["9"] = "3";
        this.points["10"] = "11";
        this.points["11"] = "19";
        this.points["12"] = "13";
        this.points["13"] = "20";
        this.points["14"] = "7";
        this.points["15"] = "21";
        this.points["16"] = "15";
        this.points["17"] = "23";
        this.points["18"] = "17";
        this.points["19"] = "25";
        this.points["20"] = "27";
        this.points["21"] = "14";
        this.points["22"] = "21";
        this.points["23"] = "24";
        this.points["24"] = "16";
        this.points["25"] = "17";
        this.points["26"] = "25";
        this.points["27"] = "26";
    }
}

/// <summary>
/// Lives on the same object as ControllerScript, which fetches it with GetComponent to call
/// nextPattern.
/// </summary>
public class Map : MonoBehaviour
{
    protected GameObject pt0;
    protected GameObject pt1;
    protected GameObject pt2;
    protected GameObject pt3;
    protected GameObject pt4;
    protected GameObject pt5;
    protected GameObject pt6;
    protected GameObject pt7;
    protected GameObject pt8;
    protected GameObject pt9;
    protected GameObject pt10;
    protected GameObject pt11;
    protected GameObject pt12;
    protected GameObject pt13;
    protected GameObject pt14;
    protected GameObject pt15;
    protected GameObject pt16;
    protected GameObject pt17;
    protected GameObject pt18;
    protected GameObject pt19;
    protected GameObject pt20;
    protected GameObject pt21;
    protected GameObject pt22;
    protected GameObject pt23;
    protected GameObject pt24;
    protected GameObject pt25;
    protected GameObject pt26;
    protected GameObject pt27;
    /// <summary>
    /// The pattern field is not assigned here; the current pattern is tracked only by lastIndex
    /// into tabPattern.
    /// </summary>
    protected patternAbstrait pattern;
    protected patternAbstrait[] tabPattern;
    /// <summary>
    /// Index of the pattern last applied, used by nextPattern to avoid picking it twice in a row.
    /// </summary>
    protected int lastIndex;
    
    void Start ()
    {
        // Found once and cached, so setPattern only has to search for the target objects.
        this.pt0 = GameObject.Find("0");
        this.pt1 = GameObject.Find("1");
        this.pt2 = GameObject.Find("2");
        this.pt3 = GameObject.Find("3");
        this.pt4 = GameObject.Find("4");
        this.pt5 = GameObject.Find("5");
        this.pt6 = GameObject.Find("6");
        this.pt7 = GameObject.Find("7");
        this.pt8 = GameObject.Find("8");
        this.pt9 = GameObject.Find("9");
        this.pt10 = GameObject.Find("10");
        this.pt11 = GameObject.Find("11");
        this.pt12 = GameObject.Find("12");
        this.pt13 = GameObject.Find("13");
        this.pt14 = GameObject.Find("14");
        this.pt15 = GameObject.Find("15");
        this.pt16 = GameObject.Find("16");
        this.pt17 = GameObject.Find("17");
        this.pt18 = GameObject.Find("18");
        this.pt19 = GameObject.Find("19");
        this.pt20 = GameObject.Find("20");
        this.pt21 = GameObject.Find("21");
        this.pt22 = GameObject.Find("22");
        this.pt23 = GameObject.Find("23");
        this.pt24 = GameObject.Find("24");
        this.pt25 = GameObject.Find("25");
        this.pt26 = GameObject.Find("26");
        this.pt27 = GameObject.Find("27");

        // The order here fixes each pattern's index: 0 square table, 1 diamond table and so on,
        // which lastIndex refers to.
        tabPattern = new patternAbstrait[5];

        this.tabPattern[0] = new patternCarre();
        this.tabPattern[1] = new patternDiamant();
        this.tabPattern[2] = new patternPoisson();
        this.tabPattern[3] = new patternTriangle();
        this.tabPattern[4] = new patternZiguigui();

        // The int overload excludes the maximum, giving an index inside tabPattern.
        this.lastIndex = Random.Range(0, this.tabPattern.Length);
        setPattern(this.tabPattern[this.lastIndex]);
    }

    /// <summary>
    /// Each entry is looked up by its string name with GameObject.Find and handed to that point's
    /// setNextPoint. A new pattern therefore overwrites every link at once rather than merging with
    /// the old one.
    /// </summary>
    private void setPattern (patternAbstrait p)
    {
        Hashtable points = p.getPoints();

        this.pt0.GetComponent<point>().setNextPoint(GameObject.Find((string)points["0"]));
        this.pt1.GetComponent<point>().setNextPoint(GameObject.Find((string)points["1"]));
        this.pt2.GetComponent<point>().setNextPoint(GameObject.Find((string)points["2"]));
        this.pt3.GetComponent<point>().setNextPoint(GameObject.Find((string)points["3"]));
        this.pt4.GetComponent<point>().setNextPoint(GameObject.Find((string)points["4"]));
        this.pt5.GetComponent<point>().setNextPoint(GameObject.Find((string)points["5"]));
        this.pt6.GetComponent<point>().setNextPoint(GameObject.Find((string)points["6"]));
        this.pt7.GetComponent<point>().setNextPoint(GameObject.Find((string)points["7"]));
        this.pt8.GetComponent<point>().setNextPoint(GameObject.Find((string)points["8"]));
        this.pt9.GetComponent<point>().setNextPoint(GameObject.Find((string)points["9"]));
        this.pt10.GetComponent<point>().setNextPoint(GameObject.Find((string)points["10"]));
        this.pt11.GetComponent<point>().setNextPoint(GameObject.Find((string)points["11"]));
        this.pt12.GetComponent<point>().setNextPoint(GameObject.Find((string)points["12"]));
        this.pt13.GetComponent<point>().setNextPoint(GameObject.Find((string)points["13"]));
        this.pt14.GetComponent<point>().setNextPoint(GameObject.Find((string)points["14"]));
        this.pt15.GetComponent<point>().setNextPoint(GameObject.Find((string)points["15"]));
        this.pt16.GetComponent<point>().setNextPoint(GameObject.Find((string)points["16"]));
        this.pt17.GetComponent<point>().setNextPoint(GameObject.Find((string)points["17"]));
        this.pt18.GetComponent<point>().setNextPoint(GameObject.Find((string)points["18"]));
        this.pt19.GetComponent<point>().setNextPoint(GameObject.Find((string)points["19"]));
        this.pt20.GetComponent<point>().setNextPoint(GameObject.Find((string)points["20"]));
        this.pt21.GetComponent<point>().setNextPoint(GameObject.Find((string)points["21"]));
        this.pt22.GetComponent<point>().setNextPoint(GameObject.Find((string)points["22"]));
        this.pt23.GetComponent<point>().setNextPoint(GameObject.Find((string)points["23"]));
        this.pt24.GetComponent<point>().setNextPoint(GameObject.Find((string)points["24"]));
        this.pt25.GetComponent<point>().setNextPoint(GameObject.Find((string)points["25"]));
        this.pt26.GetComponent<point>().setNextPoint(GameObject.Find((string)points["26"]));
        this.pt27.GetComponent<point>().setNextPoint(GameObject.Find((string)points["27"]));
    }

    // fonction utilisée par le controllerScript afin de changer le pattern au milieu d'une partie
    // s'occupe également de s'assurer que le pattern change tout le temps
    public void nextPattern ()
    {
       // Rerolls until the index differs from lastIndex. With five patterns each draw repeats with
       // chance 1/5, so the loop ends quickly; tabPattern must hold at least two entries or it
       // never exits.
       int newIndex = Random.Range(0, this.tabPattern.Length);
       
       while (newIndex == this.lastIndex)
       {
            newIndex = Random.Range(0, this.tabPattern.Length);
        }

        setPattern(this.tabPattern[newIndex]);
        // Stored after applying, so the next call excludes the pattern now in use.
        this.lastIndex = newIndex;
    }
}
