// The start: plays Unity's part and no more. It builds the scene as the inspector would wire it,
// calls Awake then Start on every object, then reads one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Jeu
{
    /// <summary>
    /// Read by Construire on every build and copied into Univers. Main sets them from the
    /// arguments; tests set them directly before Charger.
    /// </summary>
    public static bool tutoriel, pbem;
    /// <summary>
    /// Every object Nouveau made for the current scene, in creation order. Awake, Start, Update and
    /// name lookups all walk this list, and Construire clears it so a reload replaces the old
    /// scene.
    /// </summary>
    static readonly List<GameObject> objets = new();
    /// <summary>
    /// Buttons by name for the clic command. A second button with the same name would replace the
    /// first here.
    /// </summary>
    static readonly Dictionary<string, Button> boutons = new();
    /// <summary>
    /// Kept apart because the tour command calls its pointer handler directly instead of going
    /// through a Button.
    /// </summary>
    static NextturnClicked boutonTour;

    /// <summary>
    /// Each flag is on when any argument equals the word exactly. Commands are then read until
    /// standard input ends and ReadLine gives null.
    /// </summary>
    static void Main(string[] args)
    {
        tutoriel = args.Contains("tutoriel");
        pbem = args.Contains("pbem");
        Charger();
        string ligne;
        while ((ligne = Console.ReadLine()) != null) Commande(ligne);
    }

    /// <summary>
    /// The callback is set before loading, so this load and any later LoadScene rebuild through
    /// Construire.
    /// </summary>
    public static void Charger()
    {
        SceneManager.build = Construire;
        SceneManager.LoadScene("Carte");
    }

    /// <summary>
    /// Splits at the first space only, so a name may contain spaces. A line with no space gives an
    /// empty name, which matches no object or button, and an unknown verb does nothing. For
    /// example, "op Caen" sends OnMouseDown to each component of the object named Caen.
    /// </summary>
    public static void Commande(string ligne)
    {
        string[] mots = ligne.Split(' ', 2);
        string nom = mots.Length > 1 ? mots[1] : "";
        switch (mots[0])
        {
            case "op": Objet(nom)?.SendMessage("OnMouseDown"); break;
            case "clic": if (boutons.TryGetValue(nom, out Button bouton)) bouton.onClick.Invoke(); break;
            // The key is down for one frame and up for the next, so GetKeyDown holds in exactly
            // one Update per command. Clear also drops any key set on Input.keysDown beforehand.
            case "touche":
                Input.keysDown.Add(nom);
                Frame();
                Input.keysDown.Clear();
                Frame();
                break;
            case "tour": boutonTour.OnPointerDown(new PointerEventData()); break;
            case "montrer": Objet(nom)?.SetActive(true); break;
            case "cacher": Objet(nom)?.SetActive(false); break;
        }
    }

    /// <summary>
    /// Only objects active when the frame begins get Update. The list is copied first, so an Update
    /// that reloads the scene (clearing objets) or shows or hides objects does not disturb this
    /// loop.
    /// </summary>
    public static void Frame()
    {
        foreach (var objet in objets.Where(o => o.activeSelf).ToList()) objet.SendMessage("Update");
    }

    /// <summary>
    /// Gives the first object with that name in creation order, or null. Names are not checked for
    /// uniqueness.
    /// </summary>
    static GameObject Objet(string nom) => objets.Find(o => o.name == nom);

    /// <summary>
    /// New objects start active, so passing false prints a hidden line at build time. The object is
    /// listed first, so it still gets Awake and Start and can be found by name.
    /// </summary>
    static GameObject Nouveau(string nom, bool actif = true)
    {
        var objet = new GameObject(nom);
        objets.Add(objet);
        objet.SetActive(actif);
        return objet;
    }

    static TextMeshProUGUI Texte(string nom) => Nouveau(nom).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// Registered under its name for clic. It gets an Image so code can set image.sprite.
    /// </summary>
    static Button Bouton(string nom, bool actif = true)
    {
        var bouton = Nouveau(nom, actif).AddComponent<Button>();
        bouton.image = bouton.gameObject.AddComponent<Image>();
        return boutons[nom] = bouton;
    }

    /// <summary>
    /// The name is what PlayOneShot prints, e.g. "Son: clic".
    /// </summary>
    static AudioClip Clip(string nom) => new AudioClip { name = nom };

    /// <summary>
    /// Put on the button's own object, so the label's printed lines carry the button's name.
    /// </summary>
    static TextMeshProUGUI Label(Button bouton) => bouton.gameObject.AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// The scene name is ignored, so every load builds the same scene. All fields are wired before
    /// any message is sent, every Awake runs before any Start so each static manager is in place,
    /// and SetLoadBtn comes last.
    /// </summary>
    static void Construire(string scene)
    {
        objets.Clear();
        boutons.Clear();
        var univers = Nouveau("Univers").AddComponent<Univers>();
        // Copied before Awake, so Univers holds the flags from its first message.
        univers.Tutoriel = tutoriel;
        univers.isPBEM = pbem;

        var son = Nouveau("Son").AddComponent<SoundManager>();
        son.source = son.gameObject.AddComponent<AudioSource>();
        son.transport = Clip("transport");
        son.truck = Clip("truck");
        son.page = Clip("page");
        son.clic = Clip("clic");

        var tuto = Nouveau("Tuto").AddComponent<TutoManager>();
        tuto.TxtTuto = tuto.gameObject.AddComponent<TextMeshProUGUI>();

        var nav = Nouveau("Navigation").AddComponent<NavigationManager>();
        // The scene opens on the map view.
        nav.ActiveView = "Map";
        nav.Cancel = Bouton("Annuler");
        nav.BtnMenuSettings = Bouton("Parametres");
        // The save and load buttons start hidden.
        nav.SaveGame = Bouton("Sauvegarder", false);
        nav.LoadGame = Bouton("Charger", false);
        nav.PanelOperation = Nouveau("PanelOperation", false);
        nav.PanelAAR = Nouveau("AAR", false);
        nav.PanelSettings = Nouveau("PanelSettings", false);
        nav.PanelMenu = Nouveau("Menu", false);
        nav.PanelWiki = Nouveau("PanelWiki", false);
        nav.PanelPBEM = Nouveau("PBEM", false);
        nav.PanelWikiActions = Nouveau("WikiActions", false);
        nav.Accueil = Nouveau("Accueil", false);

        var menu = Nouveau("MenuManager").AddComponent<MenuManager>();
        // Named so tests can check that the save button shows this sprite once settings open.
        menu.UnSelectedBtn = new Sprite { name = "bouton" };
        menu.SaveTmp = Label(nav.SaveGame);

        var pbemManager = Nouveau("PBEMManager").AddComponent<PBEMManager>();
        pbemManager.GoOn = Bouton("GoOn", false);
        pbemManager.ListeScenarios = Nouveau("Scenarios", false);

        // One fade object shared by the turn counter and the turn button.
        var fondu = Nouveau("Fondu", false);
        var tour = Nouveau("Tour").AddComponent<NextTurn>();
        // Starts at 1, so the first ChangeTurn shows turn 2.
        tour.tour = 1;
        tour.TxtTour = tour.gameObject.AddComponent<TextMeshProUGUI>();
        tour.panelfondu = fondu;
        boutonTour = Nouveau("BoutonTour").AddComponent<NextturnClicked>();
        boutonTour.panelfondu = fondu;

        var panel = Nouveau("Configuration").AddComponent<OperationPanelConfiguration>();
        panel.Description = Texte("Description");
        panel.ResultatActions = Texte("Resultat");
        panel.illustration = Nouveau("Illustration").AddComponent<Image>();
        panel.DetailsArmees = Texte("DetailsArmees");
        // One sprite shared by both front actions.
        var blitz = new Sprite { name = "blitz" };
        var monter = panel.monterAuFront = Nouveau("ActionMonter").AddComponent<MonterAuFront>();
        // Bouton registers the button under MonterAuFront for clic, and Label puts its text on the
        // same object.
        monter.TxtBtn = Label(monter.BtnAssaut = Bouton("MonterAuFront"));
        monter.nom = "monter";
        monter.ImageBlitz = blitz;
        var nettoyage = panel.nettoyage = Nouveau("ActionNettoyage").AddComponent<Nettoyage>();
        nettoyage.TxtBtn = Label(nettoyage.BtnNettoyage = Bouton("Nettoyage"));
        nettoyage.nom = "nettoyage";
        nettoyage.ImageBlitz = blitz;
        var wiki = panel.openWiki = Nouveau("ActionWiki").AddComponent<OpenWiki>();
        wiki.TxtBtn = Label(wiki.BtnWiki = Bouton("Wiki"));
        wiki.nom = "wiki";

        // Caen has resistance 50 and force 30, so one mopping up leaves 20. Falaise has 20 and 25,
        // so one clears it.
        Operation("Caen", 50, "1re armée", 30, nav);
        Operation("Falaise", 20, "2e armée", 25, nav);

        // Two passes: every Awake before any Start.
        foreach (var objet in objets) objet.SendMessage("Awake");
        foreach (var objet in objets) objet.SendMessage("Start");
        NavigationManager.manager.SetLoadBtn();
    }

    /// <summary>
    /// Each operation is an object named after it that carries its button and stats, plus a
    /// separate army object with no front yet.
    /// </summary>
    static void Operation(string nom, int resistance, string armee, int force, NavigationManager nav)
    {
        var bouton = Nouveau(nom).AddComponent<OperationBtn>();
        bouton.nom = nom;
        bouton.panel = nav.PanelOperation;
        bouton.menu = nav.PanelMenu;
        var operation = bouton.operation = bouton.gameObject.AddComponent<OperationStats>();
        operation.illustration = new Sprite { name = nom };
        operation.resistance = resistance;
        operation.armee = Nouveau(armee).AddComponent<ArmyStats>();
        operation.armee.nom = armee;
        operation.armee.force = force;
    }
}
