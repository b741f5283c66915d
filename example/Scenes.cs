using UnityEngine;

/// <summary>
/// The engine's part: builds in code the two scenes, as the engine's scene files would hold them.
/// Missing art stays blank: a SpriteRenderer with no sprite.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["GameScene"] = GameScene;
    }

    public static void MainMenu()
    {
        main_menu menu = new GameObject("MainMenu").AddComponent<main_menu>();
        menu.titre = new GameObject("Titre");
        menu.logo = new GameObject("Logo");
        // Le logo part du bas de l'écran
        menu.logo.transform.position = new Vector3(0f, -8f, 0f);
        menu.styleButtonPlay = new GUIStyle();
        menu.styleButtonQuit = new GUIStyle();
        menu.texteScore = new GUIStyle();
        menu.clapSound = menu.gameObject.AddComponent<AudioSource>();

        GameObject bulle = new GameObject("Bulle");
        bulle.AddComponent<bulleMenu>();
        bulle.AddComponent<SpriteRenderer>();
        menu.bull = Engine.Prefab(bulle).transform;
    }

    public static void GameScene()
    {
        GameObject gm = new GameObject("_GM");
        ControllerScript controller = gm.AddComponent<ControllerScript>();
        gm.AddComponent<Map>();

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<PlayerScript>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>().radius = 0.2f;
        controller.prefabPlayer = Engine.Prefab(player).transform;

        // The zone: from the bots' spawn point (-6, 3) it reaches past the player's start (-3.5, 4).
        GameObject crabes = new GameObject("Crabes");
        crabes.tag = "Crabes";
        crabes.AddComponent<BotBehavior>();
        crabes.AddComponent<CircleCollider2D>().radius = 3f;
        for (int i = 0; i < 3; i++)
        {
            GameObject bot = new GameObject("Crabe" + i);
            bot.tag = "Bot";
            bot.AddComponent<Animator>();
            bot.AddComponent<SpriteRenderer>();
            bot.transform.parent = crabes.transform;
            bot.transform.position = new Vector3(i - 1f, 0.3f - i % 2 * 0.6f, 0f);
        }
        controller.prefabBots = Engine.Prefab(crabes).transform;

        GameObject compteur = new GameObject("Compteur");
        compteur.AddComponent<Animator>();
        controller.prefabCompteur = Engine.Prefab(compteur);

        foreach (string name in new string[] { "Star", "Multiplicateur", "Indicateur", "Bulles" })
        {
            new GameObject(name).AddComponent<Animator>();
        }
        new GameObject("sceneSong").AddComponent<AudioSource>();
        // Neither zone colour shows before the bots come.
        new GameObject("zoneCouleurNO").AddComponent<SpriteRenderer>().enabled = false;
        new GameObject("zoneCouleurOK").AddComponent<SpriteRenderer>().enabled = false;

        // The path's points "0" to "27": 7 columns and 4 rows, "0" to "6" the top row.
        for (int i = 0; i < 28; i++)
        {
            GameObject pt = new GameObject(i.ToString());
            pt.AddComponent<point>();
            pt.transform.position = new Vector3(i % 7 * 2f - 6f, 3f - i / 7 * 2f, 0f);
        }
    }
}
