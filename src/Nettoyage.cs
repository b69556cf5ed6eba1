/*
 * Wires the Nettoyage button. On a click outside the 0.4 second cooldown, it starts the cooldown
 * and hides army details. It clears the operation description, sets the illustration sprite and
 * shows the text from ActiveArmy.ResolveNettoyage. Unlike MonterAuFront, it plays no sound.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Nettoyage : MonoBehaviour
{
    public ArmyStats ActiveArmy;
    public OperationStats operation;
	public string txtResultatAction;
	public TextMeshProUGUI Description;
	public Button BtnNettoyage;
    public Sprite ImageBlitz;
    public Image ImageAction;
    public TextMeshProUGUI TxtBtn;
    public string nom;

    // Start is called before the first frame update
    void Start()
    {
    	BtnNettoyage.onClick.AddListener(Do);
        // Points Description and ImageAction at the shared operation panel, overriding inspector
        // values.
        Description = OperationPanelConfiguration.manager.ResultatActions;
        ImageAction = OperationPanelConfiguration.manager.illustration;
    }

    public void Do()
	{
        if (!NavigationManager.manager.ActionClicked)
        { 
            NavigationManager.manager.PreventActionSpamming();
            OperationPanelConfiguration.manager.ToggleOffDetailsArmees();
            OperationPanelConfiguration.manager.Description.text = "";
            ImageAction.sprite = ImageBlitz;
          	Description.text = ActiveArmy.ResolveNettoyage(ActiveArmy, operation);

        }
	}

    public void PutName()
    {
        TxtBtn.text = I18n.DisplayText(nom);
    } 
}
