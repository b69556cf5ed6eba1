/*
 * Drives the game through Jeu's commands as the console would, then checks panel texts, active
 * flags and the printed log. xUnit makes a new instance per test, so the constructor captures
 * Console output in sortie, points saves at a fresh temp folder and builds a new scene before each
 * test. Tests that need the tutorial or PBEM flags rebuild through Demarrer. Parallel runs are off
 * because the scene, Input keys, Console output and every manager are static and shared.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JeuTests
{
    readonly StringWriter sortie = new();
    /// <summary>
    /// Read afresh on each use, since every rebuild replaces these static managers.
    /// </summary>
    static NavigationManager Nav => NavigationManager.manager;
    static OperationPanelConfiguration Panel => OperationPanelConfiguration.manager;
    static string Resultat => Panel.ResultatActions.text;

    public JeuTests()
    {
        Console.SetOut(sortie);
        // A fresh folder per test, so a save file written by one test cannot show the load button
        // in another.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Demarrer();
    }

    /// <summary>
    /// The flags stay in Jeu's static fields until the next call; the constructor's call resets
    /// both to false.
    /// </summary>
    static void Demarrer(bool tutoriel = false, bool pbem = false)
    {
        Jeu.tutoriel = tutoriel;
        Jeu.pbem = pbem;
        Jeu.Charger();
    }

    static void Faire(params string[] commandes)
    {
        foreach (string commande in commandes) Jeu.Commande(commande);
    }

    /// <summary>
    /// Half a second lets the previous action finish; the lock test shows that an action sent
    /// sooner is ignored.
    /// </summary>
    static void Attendre() => Thread.Sleep(500);

    /// <summary>
    /// Returns only what was printed after position debut, so assertions see just the later
    /// commands.
    /// </summary>
    string Depuis(int debut) => sortie.ToString().Substring(debut);

    [Fact]
    public void OpenOperation()
    {
        Demarrer(tutoriel: true);
        Faire("op Caen");
        // The audio source carries its object's name, so a clip prints as "Son: " followed by the
        // clip name.
        Assert.Contains("Son: clic", sortie.ToString());
        Assert.Equal("Operation", Nav.ActiveView);
        Assert.Equal("Prendre Caen.", Panel.Description.text);
        Assert.Equal("Caen", Panel.illustration.sprite.name);
        Assert.Equal("1re armée : force 30", Panel.DetailsArmees.text);
        // Opening an operation moves the tutorial from step 0 to 1.
        Assert.Equal(1, TutoManager.tuto.etapTuto);
    }

    [Fact]
    public void MonterAuFront()
    {
        Faire("op Caen", "clic MonterAuFront");
        // The two clips print on consecutive lines.
        Assert.Contains("transport" + Environment.NewLine + "Son: truck", sortie.ToString());
        Assert.False(Panel.DetailsArmees.gameObject.activeSelf);
        Assert.Equal("", Panel.Description.text);
        Assert.Equal("blitz", Panel.illustration.sprite.name);
        Assert.Equal("1re armée monte au front.", Resultat);
    }

    [Fact]
    public void NettoyageClearsTheSectorAtZero()
    {
        // At Falaise, resistance 20 minus force 25 clamps to 0, which picks the sector-cleared
        // text.
        Faire("op Falaise", "clic MonterAuFront");
        Attendre();
        int debut = sortie.ToString().Length;
        Faire("clic Nettoyage");
        // Mopping up plays no sound.
        Assert.DoesNotContain("Son:", Depuis(debut));
        Assert.Equal("2e armée a nettoyé le secteur.", Resultat);
        Assert.Equal(0, Panel.nettoyage.operation.resistance);
    }

    [Fact]
    public void ActionButtonLabels()
    {
        Faire("op Caen");
        Assert.Equal("Monter au front", Panel.monterAuFront.TxtBtn.text);
        Assert.Equal("Nettoyage", Panel.nettoyage.TxtBtn.text);
        Assert.Equal("Wiki", Panel.openWiki.TxtBtn.text);
    }

    [Fact]
    public void Wiki()
    {
        Faire("op Caen", "clic Wiki");
        Assert.True(Nav.PanelWikiActions.activeSelf);
    }

    [Fact]
    public void BackClosesTheOperationThenOpensAndClosesSettingsOncePerKeyPress()
    {
        Faire("op Caen", "clic Annuler");
        Assert.False(Nav.PanelOperation.activeSelf);
        // Held over two frames: settings open once, not open then shut.
        Input.keysDown.Add("escape");
        Jeu.Frame();
        Faire("touche escape");
        Assert.True(Nav.PanelSettings.activeSelf);
        Faire("touche return");
        Assert.False(Nav.PanelSettings.activeSelf);
        Assert.Equal("Map", Nav.ActiveView);
    }

    [Fact]
    public void SettingsToggleWithSaveHiddenAtHomeAndInPBEM()
    {
        Faire("clic Parametres");
        Assert.Equal("Settings", Nav.ActiveView);
        Assert.Equal("bouton", Nav.SaveGame.image.sprite.name);
        Assert.Equal("Sauvegarder la partie", MenuManager.menuManager.SaveTmp.text);
        Assert.True(Nav.SaveGame.gameObject.activeSelf);
        // With settings toggled off, the home panel shown and settings toggled on again, the save
        // button stays hidden.
        Faire("clic Parametres", "montrer Accueil", "clic Parametres");
        Assert.False(Nav.SaveGame.gameObject.activeSelf);
        Demarrer(pbem: true);
        Faire("clic Parametres");
        Assert.False(Nav.SaveGame.gameObject.activeSelf);
        Faire("clic Parametres");
        Assert.False(Nav.PanelSettings.activeSelf);
    }

    [Fact]
    public void LoadButtonShownOnlyWithASave()
    {
        Assert.False(Nav.LoadGame.gameObject.activeSelf);
        // An empty file is enough. The scene is rebuilt because the load button is set only at the
        // end of a build.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Data.dat"), "");
        Demarrer();
        Assert.True(Nav.LoadGame.gameObject.activeSelf);
    }

    [Fact]
    public void KeyWSwitchesFullScreen()
    {
        // Compared with the value before, since the stub's screen state is static and carries over
        // between tests.
        bool avant = Screen.fullScreen;
        Faire("touche w");
        Assert.Equal(!avant, Screen.fullScreen);
    }

    [Fact]
    public void NextTurnButton()
    {
        Faire("tour");
        // The click sound prints just before the fade panel shows; ChangeTurn then hides it and
        // counts from 1 to 2.
        Assert.Contains("clic" + Environment.NewLine + "Fondu: shown", sortie.ToString());
        Assert.Equal("Tour 2", NextTurn.nexturn.TxtTour.text);
        Assert.False(NextTurn.nexturn.panelfondu.activeSelf);
    }

    [Fact]
    public void SecondActionWithinTheLockDoesNothing()
    {
        // The Nettoyage sent within the lock leaves the result unchanged. After waiting, Caen's 50
        // minus force 30 leaves 20.
        Faire("op Caen", "clic MonterAuFront", "clic Nettoyage");
        Assert.Equal("1re armée monte au front.", Resultat);
        Attendre();
        Faire("clic Nettoyage");
        Assert.Equal("1re armée nettoie le secteur : résistance restante 20.", Resultat);
    }

    // Back

    [Fact]
    public void BackInOperationClosesOneOverlayAPressThenSettingsThenThePanel()
    {
        // With all four overlays open, each Annuler closes the next one in this order while the
        // operation panel stays open. Closing GoOn also shows the scenario list.
        Faire("op Caen", "montrer PanelWiki", "montrer WikiActions", "montrer AAR", "montrer PBEM", "montrer GoOn");
        foreach (GameObject overlay in new[] { Nav.PanelWiki, Nav.PanelWikiActions, Nav.PanelAAR, PBEMManager.manager.GoOn.gameObject })
        {
            Assert.True(Nav.PanelOperation.activeSelf);
            Faire("clic Annuler");
            Assert.False(overlay.activeSelf);
        }
        Assert.True(PBEMManager.manager.ListeScenarios.activeSelf);
        // With settings open over the operation, Annuler closes only the settings and the view
        // stays Operation; one more Annuler closes the panel.
        Faire("cacher PBEM", "clic Parametres", "clic Annuler");
        Assert.Equal("Operation", Nav.ActiveView);
        Faire("clic Annuler");
        Assert.False(Nav.PanelOperation.activeSelf);
    }

    [Fact]
    public void BackRestartsTheTutorialOnlyFromSteps1To28()
    {
        Demarrer(tutoriel: true);
        Faire("op Caen", "clic Annuler");
        Assert.Equal("Cliquez sur une opération.", TutoManager.tuto.TxtTuto.text);
        // Step 29 is past the 1 to 28 range, so neither Back nor reopening changes the step.
        TutoManager.tuto.etapTuto = 29;
        Faire("op Caen", "clic Annuler", "op Caen");
        Assert.Equal(29, TutoManager.tuto.etapTuto);
        // Step 0 is also outside the range, so Back prints no tutorial text.
        TutoManager.tuto.etapTuto = 0;
        int debut = sortie.ToString().Length;
        Faire("clic Annuler");
        Assert.DoesNotContain("Tuto:", Depuis(debut));
    }

    [Fact]
    public void BackOnTheMapInPBEM()
    {
        Faire("montrer PBEM", "montrer GoOn", "clic Annuler");
        Assert.True(PBEMManager.manager.ListeScenarios.activeSelf);
        Assert.False(PBEMManager.manager.GoOn.gameObject.activeSelf);
        Faire("clic Annuler");
        // A second Annuler on the map reloads Carte: the constructor's load plus this one makes
        // two.
        Assert.Equal(2, sortie.ToString().Split("Scene: Carte").Length - 1);
    }

    // Opening an operation, ArmyStats, I18n

    [Fact]
    public void OpeningRefusedUnderSettingsOrMenuButTutorialAdvances()
    {
        Demarrer(tutoriel: true);
        // Under settings the tutorial still reaches step 1.
        Faire("clic Parametres", "op Caen");
        Assert.Equal(1, TutoManager.tuto.etapTuto);
        Faire("clic Parametres", "montrer Menu", "op Caen");
        Assert.False(Nav.PanelOperation.activeSelf);
    }

    [Fact]
    public void MoppingUpBeforeMovingUpAndMovingUpTwice()
    {
        Faire("op Caen", "clic Nettoyage");
        // Without a front, the army gets the must-move-up text and Caen keeps its 50 resistance.
        Assert.Equal("1re armée doit d'abord monter au front.", Resultat);
        Assert.Equal(50, Panel.nettoyage.operation.resistance);
        Attendre();
        Faire("clic MonterAuFront");
        Attendre();
        Faire("clic MonterAuFront");
        // A second move to the same operation gives the already-holding text.
        Assert.Equal("1re armée tient déjà ce front.", Resultat);
    }

    [Fact]
    public void MissingKeyComesBackAsItself()
    {
        // A key absent from fr.txt comes back unchanged.
        Assert.Equal("inconnu", I18n.DisplayText("inconnu"));
    }
}
