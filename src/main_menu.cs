using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class main_menu : MonoBehaviour
{
    // Titre "Faites face aux crabes"
    public GameObject titre;
    
    // Logo
    public GameObject logo;

    // Style du boutton "jouer"
    public GUIStyle styleButtonPlay;

    // Style du boutton "quitter"
    public GUIStyle styleButtonQuit;

    // Style du texte affichant le score
    public GUIStyle texteScore;

    // Integer du score
    public int topScore;

    // son de hit/clap sur le boutton pour simuler un coup d'épée
    public AudioSource clapSound;
    
    protected int index;
    protected float nextMove;
    
    // Prefab pour les bulles
    public Transform bull;
    
    protected bool isClosing;

    // Taux de mouvement de selection entre le bouton jouer et quitter
    protected float moveRate = 0.4f;

    /// <summary>
    /// Creates the "Score" key at 0 so the menu always has a best score to show.
    /// </summary>
    void Start ()
    {
        if (!PlayerPrefs.HasKey("Score"))
        {
            PlayerPrefs.SetInt("Score", 0);
        }

        this.topScore = PlayerPrefs.GetInt("Score");
        this.isClosing = false;
        this.index = 0;
        this.titre.transform.position = new Vector2(-10f, -5f);
        // Spawns a bubble every second starting at once.
        this.InvokeRepeating("spawnBull", 0f, 1f);
    }

    void spawnBull ()
    {
        // Int Range excludes the maximum: X in -7..6, Y in -10..-8, below the screen.
        Instantiate(this.bull, new Vector3(Random.Range(-7, 7), Random.Range(-10, -7), 0f), Quaternion.identity);
    }
    
    void Update ()
    {
        if (!this.isClosing)
        {
            // Si le bouton démarrer est selectionné
            if (this.index == 0 && Input.GetKeyDown("joystick button 0"))
            {
                this.isClosing = true;
                this.clapSound.Play();
                StartCoroutine("loadSceneAfterSound");
            }

            // Si le bouton quitter est selectionné
            if (this.index == 1 && Input.GetKeyDown("joystick button 0"))
            {
                this.clapSound.Play();
                Application.Quit();
            }
        
            // Animation du titre et du logo depuis le bas
            // Title slides right and up independently until it reaches x 0.2 and y 2.8.
            if (this.titre.transform.position.x < 0.2f)
            {
                this.titre.transform.Translate(Vector3.right * 7f * Time.deltaTime);
            }

            if (this.titre.transform.position.y < 2.8f)
            {
                this.titre.transform.Translate(Vector3.up * 7f * Time.deltaTime);
            }

            if (this.logo.transform.position.y < -1.4f)
            {
                this.logo.transform.Translate(Vector3.up * 2f * Time.deltaTime);
            }
        
            // Systeme de selection sur les bouttons en haut et bas
            if (Input.GetAxisRaw("Vertical") < 0f && Time.time > this.nextMove)
            {
                // moveRate throttles selection so a held stick moves one step every 0.4 seconds.
                this.nextMove = Time.time + this.moveRate;
                // index only takes 0 (play) or 1 (quit); both directions wrap.
                this.index = (this.index + 1) % 2;
            }

            if (Input.GetAxisRaw("Vertical") > 0f && Time.time > this.nextMove)
            {
                this.nextMove = Time.time + this.moveRate;
                this.index--;

                if (this.index == -1)
                {
                    this.index = 1;
                }
            }
        }
        else
        {
            // Animation de fermeture sous la forme d'un sceau, tire le titre en haut et le logo en bas
            this.titre.transform.Translate(Vector3.up * 10f * Time.deltaTime);
            this.logo.transform.Translate(Vector3.down * 15f * Time.deltaTime);
        }
    }

    // Laisse le temps au son de jouer avant d'appeler la toute première scene du jeu, le "gameplay"
    IEnumerator loadSceneAfterSound ()
    {
        // The half-second wait lets the clap sound play before the scene is replaced.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("GameScene");
    }

    void OnGUI()
    {        
        GUI.Label(new Rect(new Vector2(110, 420), new Vector2(280, 100)), this.topScore.ToString(), texteScore);

        GUI.SetNextControlName("Play");
        // Définition du boutton "jouer"
        if (GUI.Button(new Rect(new Vector2(350, 300), new Vector2(280, 100)), string.Empty, styleButtonPlay))
        {
            this.isClosing = true;
            this.clapSound.Play();
            StartCoroutine("loadSceneAfterSound");
        }

        GUI.SetNextControlName("Quit");
        // Définition du boutton "quitter"
        if (GUI.Button(new Rect(new Vector2(340, 450), new Vector2(300, 80)), string.Empty, styleButtonQuit))
        {
            this.clapSound.Play();
            Application.Quit();
        }

        // Keyboard or stick selection is mirrored as GUI focus on the named buttons.
        switch (this.index)
        {
            case 0:
                GUI.FocusControl("Play");
                break;
            case 1:
                GUI.FocusControl("Quit");
                break;
        }
    }
}
