/*
 * Publishes itself in Awake. GoToScenarioSelection shows the scenario list and hides the go-on
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PBEMManager : MonoBehaviour {
    public static PBEMManager manager;
    public Button GoOn;
    public GameObject ListeScenarios;

    void Awake()
    {
        manager = this;
    }

    public void GoToScenarioSelection()
    {
        ListeScenarios.SetActive(true);
        GoOn.gameObject.SetActive(false);
    }
}
