using UnityEngine;

/// <summary>
/// Moves the player from input and keeps sprite draw order by height for all characters.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public Vector3 startPosition;

    // Liste de tous les personnages
    // Permet de pouvoir trier leurs SpriteRenderer selon leurs positions Y
    public System.Collections.Generic.List<GameObject> characterList = new System.Collections.Generic.List<GameObject>();

    protected float vitesse = 3.2f;
    protected Vector3 direction;
    
    void Start ()
    {
        this.direction = Vector3.zero;

        this.characterList.Add(this.gameObject);
    }

    void Update ()
    {
        // Déplacement par le joueur uniquement si le jeu n'est pas fini (GameOver)
        if (!GameObject.Find("_GM").GetComponent<ControllerScript>().isGameOver())
        {
            this.direction = new Vector3(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
            // Raw axes are not normalized, so diagonal movement is about 1.41 times faster.
            transform.Translate(direction * this.vitesse * Time.deltaTime);

            // The bots appear after the countdown, after the player starts: each one joins the list
            // once it is in the scene.
            GameObject[] botList = GameObject.FindGameObjectsWithTag("Bot");

            foreach (GameObject bot in botList)
            {
                if (!this.characterList.Contains(bot))
                {
                    this.characterList.Add(bot);
                }
            }

            // Trie la liste de tous les personnages selon leurs positions Y---------------------
            if (this.characterList.Count > 0)
            {
                // Sorted highest Y first, so the lowest character gets the largest sortingOrder
                // and draws on top.
                characterList.Sort(delegate (GameObject a, GameObject b) 
                {
                    return b.transform.position.y.CompareTo(a.transform.position.y);
                });
            }
            // -----------------------------------------------------------------------------

            // Récupère chaque élément de notre liste de characterList (triée auparavant)
            // et attribue le SpriteRenderer selon son index dans la liste.
            // Permet d'assurer que le personnage le plus bas soit affiché par dessus les autres.
            for (int i = 0; i < characterList.Count; i++)
            {
                if (characterList[i].GetComponent<SpriteRenderer>() != null)
                {
                    characterList[i].GetComponent<SpriteRenderer>().sortingOrder = i;
                }
            }
        
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Entering or leaving a "Crabes" collider toggles the in-zone state and swaps the OK/NO
        // zone sprites.
        if (collider.tag == "Crabes")
        {
            GameObject.Find("_GM").GetComponent<ControllerScript>().playerInOfRange();
            GameObject.Find("zoneCouleurNO").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("zoneCouleurOK").GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Crabes")
        {
            GameObject.Find("_GM").GetComponent<ControllerScript>().playerOutOfRange();
            GameObject.Find("zoneCouleurNO").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("zoneCouleurOK").GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
