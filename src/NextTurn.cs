/*
 * Counts turns. Awake publishes the instance, and each ChangeTurn adds one, shows the localized
 * turn text and hides the fade panel.
 */
using UnityEngine;
using TMPro;

public class NextTurn : MonoBehaviour {
    public static NextTurn nexturn;
    public int tour;
    public TextMeshProUGUI TxtTour;
    public GameObject panelfondu;

    void Awake()
    {
        nexturn = this;
    }

    public void ChangeTurn()
    {
        tour++;
        TxtTour.text = string.Format(I18n.DisplayText("tour"), tour);
        panelfondu.SetActive(false);
    }
}
