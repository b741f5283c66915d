/*
 * Runs one game round: a 4-second countdown, then per-frame scoring, lives, tiers and the player's
 * input. Other scripts call its public methods. PlayerScript reports leaving or entering the
 * "Crabes" zone, BotBehavior reports behaviour changes, and isGameOver gates player movement. Each
 * state change is pushed to named scene objects ("Star", "Multiplicateur", "Indicateur", "Bulles",
 * "sceneSong") by setting Animator parameters or the audio pitch. Score keeps growing every frame
 * until lives reach 0. The best score is then stored in PlayerPrefs.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour
{
    /// <summary>
    /// Score thresholds counted from startScore; palierActuel indexes into this array.
    /// </summary>
    protected int[] paliers = new int[10];
    
    // Prefabs de chacun des personnages ; seront instanciés au début de partie
    public Transform prefabPlayer;
    public Transform prefabBots;
    public GameObject prefabCompteur;

    protected int lives;
    protected bool gameOver;
    protected float timerBeforeDeath;
    protected int score;
    protected int currentMultiplier;
    protected int lastIndicator;
    protected float pointTime;
    protected float startTime;
    protected float indicatorTime;
    protected float colorPointTime;
    protected float behaviorStartTime;
    protected float behaviorPlayerStartTime;
    protected float behaviorTime;
    protected int currentBehavior;
    protected float timeBeforeNextcolor;
    protected float timeToPerfect;
    protected float timeToCorrect;
    protected float timeDuringIndicator;
    protected bool needInput;
    protected bool needColor;
    protected int currentColor;
    protected bool outOfRange;
    protected int scoreCoef;
    protected bool furyMode;
    protected int startScore;
    protected int palierActuel;
    protected bool inPause;
    protected GameObject compteRebours;

    void Start ()
    {
        for (int i = 0; i < this.paliers.Length; i++)
        {
            // Gives 3000, 6000 … 30000 for indexes 0 to 9.
            paliers[i] = 3000 + i * 3000;
        }

        Instantiate(this.prefabPlayer, new Vector3(-3.5f, 4f, 0), Quaternion.identity);
        this.lives = 5;
        this.score = 0;
        this.currentMultiplier = 1;
        this.lastIndicator = 0;
        this.pointTime = 0f;
        this.timerBeforeDeath = 1f;
        this.timeDuringIndicator = 0.5f;
        this.behaviorTime = 3f;
        this.startTime = Time.time;
        this.scoreCoef = 10;
        this.startScore = 0;
        this.currentColor = 1;
        this.needColor = false;
        // The round starts paused; the countdown prefab's Animator receives the same flag so it
        // plays while paused.
        this.inPause = true;
        this.compteRebours = Instantiate(prefabCompteur, Vector3.zero, Quaternion.identity);
        this.compteRebours.GetComponent<Animator>().SetBool("inPause", this.inPause);
    }
	
	void Update ()
    {
        // After 4 seconds the bots are spawned and startTime is restarted. playerOutOfRange is
        // called so the player counts as outside the zone until PlayerScript reports a trigger
        // enter.
        if (this.inPause && Time.time - this.startTime >= 4)
        {
            this.inPause = false;
            Instantiate(this.prefabBots, new Vector3(-6f, 3f, 0), Quaternion.identity);
            this.compteRebours.GetComponent<Animator>().SetBool("inPause", this.inPause);
            this.startTime = Time.time;
            this.playerOutOfRange();
        }

        if (!this.inPause && !this.gameOver)
        {
            // While outside, a life is lost every timerBeforeDeath (1 s). pointTime is restamped
            // each time, so staying out for 3 s costs 3 lives.
            if (this.outOfRange && Time.time - this.pointTime >= this.timerBeforeDeath)
            {
                this.loseLife();
                this.pointTime = Time.time;
            }
        
            // Score grows per frame, not per second: 10 points a frame at multiplier 1, 80 at
            // multiplier 8.
            this.score += this.scoreCoef * this.currentMultiplier;
        
            // Indicator 4, set in fury mode, is never timed out here; any other non-zero value
            // returns to 0 after 0.5 s.
            if (this.lastIndicator != 0 && this.lastIndicator != 4 && Time.time - this.indicatorTime >= this.timeDuringIndicator)
            {
                this.lastIndicator = 0;
                this.indicatorChanged();
            }

            // A player behaviour started by input is held for behaviorTime (3 s) before the
            // Animator goes back to 0.
            if (this.currentBehavior != 0 && Time.time - this.behaviorPlayerStartTime >= this.behaviorTime)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetInteger("behavior", 0);
                this.currentBehavior = 0;
            }

            // This guard keeps the index inside the paliers array.
            if (this.palierActuel < this.paliers.Length && this.score - this.startScore > this.paliers[this.palierActuel])
            {
                // Example: at multiplier 1 the first tier needs more than 3000 points above
                // startScore, about 301 frames. Reaching palierActuel 2 then changes the map
                // pattern, as do 4, 6, 8 and 10.
                this.palierActuel++;
                if (this.palierActuel != 0 && this.palierActuel % 2 == 0)
                {
                    this.gameObject.GetComponent<Map>().nextPattern();
                }
                GameObject.Find("Star").GetComponent<Animator>().SetInteger("state", this.palierActuel);
            }

            // Once palierActuel is 10 the guard above stops further increments. This block then
            // runs every frame until loseLife resets the tier, keeping the multiplier at 8.
            if (this.palierActuel == 10)
            {
                this.furyMode = true;
                GameObject.Find("sceneSong").GetComponent<AudioSource>().pitch = 1.3f;
                this.currentMultiplier = 8;
                this.lastIndicator = 4;
                this.indicatorChanged();
                GameObject.Find("Multiplicateur").GetComponent<Animator>().SetBool("fury_mode", this.furyMode);
                GameObject.Find("Multiplicateur").GetComponent<Animator>().SetInteger("multiplier", this.currentMultiplier);
            }

            // Input is read only while neither needInput nor needColor is set. Space or joystick
            // button 4 gives behaviour 1; left shift or button 5 gives 2; any other key changes
            // nothing but still refreshes the multiplier display.
            if (!this.needInput && !this.needColor && Input.anyKeyDown)
            {
                if (Input.GetKeyDown("space") || Input.GetKeyDown("joystick button 4"))
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetInteger("behavior", 1);
                    this.currentBehavior = 1;
                    this.behaviorPlayerStartTime = Time.time;
                }
                else
                if (Input.GetKeyDown("left shift") || Input.GetKeyDown("joystick button 5"))
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetInteger("behavior", 2);
                    this.currentBehavior = 2;
                    this.behaviorPlayerStartTime = Time.time;
                }
                GameObject.Find("Multiplicateur").GetComponent<Animator>().SetInteger("multiplier", this.currentMultiplier);
            }
        }
    }

    /// <summary>
    /// Called by BotBehavior each time the bots change behaviour; sets needInput, which blocks the
    /// player input branch in Update.
    /// </summary>
    public void behaviorChanged ()
    {
        this.behaviorStartTime = Time.time;
        this.needInput = true;
    }

    protected void winLife ()
    {
        // Lives are capped at 5, the starting value.
        if (this.lives < 5)
        {
            this.lives++;
        }
        
    }

    /// <summary>
    /// Each life lost resets the multiplier to 1 and the tier to 0. startScore is set to the
    /// current score, so tiers are counted again from here, and fury mode is left if active.
    /// </summary>
    protected void loseLife ()
    {
        this.lives--;
        this.currentMultiplier = 1;
        this.startScore = this.score;
        this.palierActuel = 0;
        GameObject.Find("Star").GetComponent<Animator>().SetInteger("state", this.palierActuel);
        this.lastIndicator = 1;
        this.indicatorChanged();
        GameObject.Find("Multiplicateur").GetComponent<Animator>().SetInteger("multiplier", this.currentMultiplier);
        GameObject.Find("Bulles").GetComponent<Animator>().SetInteger("state", this.lives);

        if (this.furyMode)
        {
            this.furyMode = false;
            GameObject.Find("sceneSong").GetComponent<AudioSource>().pitch = 1f;
            GameObject.Find("Multiplicateur").GetComponent<Animator>().SetBool("fury_mode", this.furyMode);
        }

        // At 0 lives gameOver stops all Update logic; PlayerScript also stops moving the player.
        if (this.lives <= 0)
        {
            this.gameOver = true;
            this.saveScore();
        }
    }

    public void indicatorChanged ()
    {
        // Stamps indicatorTime so the timeout in Update counts from the latest change.
        this.indicatorTime = Time.time;
        GameObject.Find("Indicateur").GetComponent<Animator>().SetInteger("state", this.lastIndicator);
    }

    public bool isGameOver ()
    {
        return this.gameOver;
    }

    public void playerOutOfRange ()
    {
        // Besides starting the death timer, leaving the zone drops the multiplier back to 1.
        this.outOfRange = true;
        this.pointTime = Time.time;
        this.currentMultiplier = 1;
        GameObject.Find("Multiplicateur").GetComponent<Animator>().SetInteger("multiplier", this.currentMultiplier);
    }

    public void playerInOfRange ()
    {
        this.outOfRange = false;
    }

    public void setGroundColor ()
    {
        this.colorPointTime = Time.time;
        // The float overload gives a value from 2 to 5 seconds.
        this.timeBeforeNextcolor = Random.Range(2f, 5f);
    }

    // fonction pour enregistrer le score s'il est le nouveau best score
    protected void saveScore ()
    {
        // GetInt returns 0 when "Score" is missing, so any positive score is stored the first
        // time.
        if (PlayerPrefs.GetInt("Score") < this.score)
            PlayerPrefs.SetInt("Score", this.score);
    }
}
