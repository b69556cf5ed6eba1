/*
 * Fills the operation panel for a chosen operation and hands that operation and its army to both
 * front actions, so a later action works on the panel's current operation. Awake publishes the
 * instance as manager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OperationPanelConfiguration : MonoBehaviour {
    public static OperationPanelConfiguration manager;
    public string ActiveOp;
    public TextMeshProUGUI Description;
    public TextMeshProUGUI ResultatActions;
    public Image illustration;
    public TextMeshProUGUI DetailsArmees;
    public MonterAuFront monterAuFront;
    public Nettoyage nettoyage;
    public OpenWiki openWiki;

    void Awake()
    {
        manager = this;
    }

    public void ToggleOffDetailsArmees()
    {
        DetailsArmees.gameObject.SetActive(false);
    }

    public void SetOperationPanel(OperationStats operation)
    {
        // The description is keyed by ActiveOp, not by the operation passed in, so ActiveOp must
        // be set before this call. The previous action result is cleared.
        Description.text = I18n.DisplayText(ActiveOp);
        illustration.sprite = operation.illustration;
        ResultatActions.text = "";
        DetailsArmees.text = string.Format(I18n.DisplayText("detailsArmee"), operation.armee.nom, operation.armee.force);
        DetailsArmees.gameObject.SetActive(true);
        monterAuFront.ActiveArmy = operation.armee;
        monterAuFront.operation = operation;
        nettoyage.ActiveArmy = operation.armee;
        nettoyage.operation = operation;
        // Labels are put only after the targets are assigned.
        monterAuFront.PutName();
        nettoyage.PutName();
        openWiki.PutName();
    }
}
