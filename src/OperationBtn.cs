/*
 * Opens an operation's panel when this object's collider is clicked, handing this button's name
 * and stats to the shared panel configuration, and in tutorial mode moves the tutorial past step
 * 0.
 */
using UnityEngine;

public class OperationBtn : MonoBehaviour {
    public GameObject panel;
    public GameObject menu;
    public string nom;
    public OperationStats operation;

    void Start()
    {

    }

    void OnMouseDown()
    {
        SoundManager.manager.playSound(SoundManager.manager.clic);
        //Vérifie aucun panel d'affiché avant d'afficher le bon
        if (!panel.activeSelf && !menu.activeSelf && !NavigationManager.manager.PanelSettings.activeSelf)
        {
            panel.SetActive(true);
            NavigationManager.manager.ActiveView = "Operation";
            OperationPanelConfiguration.manager.ActiveOp = nom;
            OperationPanelConfiguration.manager.SetOperationPanel(operation);
        }
        if (Univers.univers.Tutoriel)
        {
            Debug.Log(TutoManager.tuto.etapTuto);
            // The tutorial advances from step 0 even when the check above blocked the panel from
            // opening.
            if (TutoManager.tuto.etapTuto == 0)
            {
                TutoManager.tuto.TutoNext();
            }
        }
    }
    void Update()
    {

    }
}
