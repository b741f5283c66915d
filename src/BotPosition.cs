using UnityEngine;

/// <summary>
/// Positions and targets are grid point keys stored as strings, matching the keys used by Strategy.
/// </summary>
public class BotPosition : MonoBehaviour
{
    protected string position;
    protected string target;

    // Start is called before the first frame update
    void Start()
    {
        // Until Start runs, getPosition returns null; target stays null until setTarget is called.
        position = "2";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public string getPosition()
    {
        return position;
    }

    public string getTarget()
    {
        return target;
    }

    public void setPosition(string newPosition)
    {
        position = newPosition;
    }

    public void setTarget(string newTarget)
    {
        target = newTarget;
    }
}
