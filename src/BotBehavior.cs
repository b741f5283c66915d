/*
 * Drives the group animation of every object tagged "Bot". After a random wait of 2 to 5 seconds
 * it gives all of them the same random "behavior" value, 1 or 2, and tells the ControllerScript on
 * "_GM" that the behaviour changed. After behaviorTime, 0.4 s, it sets them back to 0.
 */
using UnityEngine;

public class BotBehavior : MonoBehaviour
{
    protected float lastActionTime;
    protected float nextAction;
    protected float disableTime;
    protected bool trigger;
    protected float behaviorTime;

    /// <summary>
    /// The first wait is drawn before lastActionTime is stamped, so the first trigger comes 2 to 5
    /// seconds after Start.
    /// </summary>
    void Start ()
	{
        this.nextActionTime();
        this.lastActionTime = Time.time;
        this.trigger = false;
        this.behaviorTime = 0.4f;
    }
	
	void Update ()
    {
        // The reset runs before the trigger check, so in a frame where both apply, the old
        // behaviour is cleared before the next one is set.
        if (this.trigger && Time.time > this.disableTime)
        {
            this.initialBehavior();
        } 

        // nextAction is measured from lastActionTime, so the wait restarts after each trigger rather
        // than accumulating.
        if (this.nextAction + this.lastActionTime <= Time.time)
        {
            this.behaviorTriggered();
            this.nextActionTime();

            GameObject.Find("_GM").GetComponent<ControllerScript>().behaviorChanged();
            this.lastActionTime = Time.time;
        }
    }

    private void nextActionTime ()
    {
        // The int overload excludes 6, so the result is 2, 3, 4 or 5, stored as float seconds.
        this.nextAction = Random.Range(2, 6);
    }

    private void behaviorTriggered ()
    {
        this.trigger = true;
        this.disableTime = Time.time + this.behaviorTime;
        // Excludes 3, so every bot gets 1 or 2; 0 is kept for the idle state set by
        // initialBehavior.
        int randomBehavior = Random.Range(1, 3);
        GameObject[] botList = GameObject.FindGameObjectsWithTag("Bot");

        foreach (GameObject bot in botList)
        {
            bot.GetComponent<Animator>().SetInteger("behavior", randomBehavior);
        }
    }

    private void initialBehavior ()
    {
        GameObject[] botList = GameObject.FindGameObjectsWithTag("Bot");

        foreach (GameObject bot in botList)
        {
            bot.GetComponent<Animator>().SetInteger("behavior", 0);
        }

        this.trigger = false;
    }
}
