/*
 * A singleton, set in Start, that drives back-navigation and the settings toggle through the
 * ActiveView string. NavigateBack closes the topmost open overlay in a fixed order, or else falls
 * back to a lower view. Update maps backspace, return and escape to NavigateBack and the W key to
 * windowing. PreventActionSpamming starts a coroutine that holds ActionClicked true for 0.4
 * seconds, and action buttons check that flag before acting.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NavigationManager : MonoBehaviour {
    public static NavigationManager manager;
    /// <summary>
    /// Set when a back key fires and cleared on any frame where no back key goes down.
    /// </summary>
    bool ReturnPressed; 

	/// <summary>
	/// Holds "Operation", "Settings" or "Map"; NavigateBack switches on it and has no default, so
	/// any other value makes back do nothing.
	/// </summary>
	public string ActiveView;
    public Button Cancel;
    public Button SaveGame;
    public Button LoadGame;
    public Button BtnMenuSettings;
    public GameObject PanelOperation;
    public GameObject PanelAAR;
    public GameObject PanelSettings;
    public GameObject PanelMenu;
    public GameObject PanelWiki;
    public GameObject PanelPBEM;
    public GameObject PanelWikiActions;
    public GameObject Accueil;
    public bool SettingsIsOn;
    public bool ActionClicked;

	void Start()
	{
        // Assigned in Start, so manager is null until this object's Start has run.
        manager = this;
    	Cancel.onClick.AddListener(NavigateBack);
    	BtnMenuSettings.onClick.AddListener(DisplaySettings);
	}

	public void NavigateBack()
	{
        SoundManager.manager.playSound(SoundManager.manager.page);
        UpdateTuto();
		switch(ActiveView)
		{
			case "Operation":
                // Only the first open overlay closes, in the order wiki, wiki actions,
                // after-action report, PBEM; the operation panel is left for the map only when
                // none of them is open.
                if (PanelWiki.activeInHierarchy)
                {
                    PanelWiki.SetActive(false);
                    break;
                }
                if (PanelWikiActions.activeInHierarchy)
                {
                    PanelWikiActions.SetActive(false);
                    break;
                }
                if (PanelAAR.activeInHierarchy)
                {
                    PanelAAR.SetActive(false);
                    break;
                }
                if (PanelPBEM.activeInHierarchy)
                {
                    if (PanelPBEM.activeInHierarchy)
                    {
                        // If the PBEM GoOn button is showing, back goes to scenario selection;
                        // otherwise it reloads the active scene.
                        if (PBEMManager.manager.GoOn.gameObject.activeInHierarchy)
                        {
                            PBEMManager.manager.GoToScenarioSelection();
                        }
                        else
                        {
                            SoundManager.manager.playSound(SoundManager.manager.clic);
                            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                        }
                    }
                    break;
                }

            	PanelOperation.SetActive(false);
            	ActiveView = "Map";
                if (Univers.univers.Tutoriel)
                {
                    // In tutorial mode, leaving an operation at any nonzero step below 29 (for
                    // example step 5) restarts the tutorial at step 0; steps 0 and 29 and above
                    // are kept.
                    if (TutoManager.tuto.etapTuto != 0 && TutoManager.tuto.etapTuto < 29)
                    {
                        TutoManager.tuto.etapTuto = 0;
                        TutoManager.tuto.SetupTuto();                    
                    }
                }
                break;

            case "Settings":
            	// Returns to whichever view lies beneath settings: Operation if its panel is still
            	// active, else Map.
            	if (PanelOperation.activeInHierarchy)
            	{
                    PanelSettings.SetActive(false);
                    SettingsIsOn = false;
                    ActiveView = "Operation";
                }
                else
                {
                    PanelSettings.SetActive(false);
                    SettingsIsOn = false;
                    ActiveView = "Map";
                }
                break;

            case "Map":
                // On the map, back closes the wiki and handles PBEM as in Operation; with neither
                // open it toggles settings instead.
                if (PanelWiki.activeInHierarchy || PanelPBEM.activeInHierarchy)
                {
                    PanelWiki.SetActive(false);
                    if (PanelPBEM.activeInHierarchy)
                    {
                        if (PBEMManager.manager.GoOn.gameObject.activeInHierarchy)
                        {
                            PBEMManager.manager.GoToScenarioSelection();
                        }
                        else
                        {
                            SoundManager.manager.playSound(SoundManager.manager.clic);
                            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                        }
                    }
                }
                else
                {
                    DisplaySettings();
                }
            	break;
		}

	}

    public void DisplaySettings()
    {
        SoundManager.manager.playSound(SoundManager.manager.clic);
        // Flips SettingsIsOn; the panel and ActiveView are then set from the new value.
        if (!SettingsIsOn)
        {
            SettingsIsOn = true;
        }
        else if (SettingsIsOn)
        {
            SettingsIsOn = false;
        }

        if (SettingsIsOn)
        {
            PanelSettings.SetActive(true);
            ActiveView = "Settings";
            // Save is offered only while Accueil is inactive, and its sprite and label are reset
            // each time settings opens.
            if (!Accueil.activeInHierarchy)
            {
                SaveGame.gameObject.SetActive(true);
                SaveGame.image.sprite = MenuManager.menuManager.UnSelectedBtn;
                MenuManager.menuManager.SaveTmp.text = I18n.DisplayText("sauvegarde");
            }
            else
            {
                SaveGame.gameObject.SetActive(false);
            }
        }
        else
        {
            PanelSettings.SetActive(false);
            if (PanelOperation.activeInHierarchy)
            {
                ActiveView = "Operation";
            }
            else
            {
                ActiveView = "Map";
            }
        }
        // Runs after both branches, so in PBEM games the save button stays hidden even right after
        // settings opens.
        if (Univers.univers.isPBEM)
        {
            SaveGame.gameObject.SetActive(false);
        }
    }

    public void SetLoadBtn()
    {
        // Shows the load button when the save file exists; nothing here hides it again.
        if (File.Exists(Application.persistentDataPath + "/Data.dat"))
        {
            LoadGame.gameObject.SetActive(true);
        }
    }

    void UpdateTuto()
    {

    }

    IEnumerator PreventFranticActionClic()
    {
        ActionClicked = true;
        // WaitForSeconds counts scaled time, so the 0.4 second lock stretches when Time.timeScale
        // is below 1.
        yield return new WaitForSeconds(0.4f);
        ActionClicked = false;
    }

    public void PreventActionSpamming()
    {
        // The coroutine is started by its name string, so renaming PreventFranticActionClic breaks
        // this call only at runtime.
        StartCoroutine("PreventFranticActionClic");
    }

    void Update()
    {
        if (Input.GetKeyDown("backspace") || Input.GetKeyDown("return") || Input.GetKeyDown("escape"))
        {
            if (!ReturnPressed)
            { 
                ReturnPressed = true;
                NavigateBack();
            }
        }
        else 
        { 
            ReturnPressed = false; 
        } 

        // W calls MenuManager.Windowing on every frame the key goes down, with no latch.
        if (Input.GetKeyDown("w"))
        {
            MenuManager.menuManager.Windowing();
        }
    }
}
