/*
 * Wires an action button that, when clicked outside the navigation manager's click cooldown, plays
 * two sounds and starts the cooldown. It then hides army details, clears the operation description
 * and sets the illustration sprite. Last, it shows the text returned by
 * ActiveArmy.ResolveMonterAuFront.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MonterAuFront : MonoBehaviour
{
    public ArmyStats ActiveArmy;
    public OperationStats operation;
	public string txtResultatAction;
	public TextMeshProUGUI Description;
    public TextMeshProUGUI EssenceNecessaire;
	public Button BtnAssaut;
    public Sprite ImageBlitz;
    public Image ImageAction;
    public TextMeshProUGUI TxtBtn;
    public string nom;

    // Start is called before the first frame update
    void Start()
    {
    	BtnAssaut.onClick.AddListener(Do);
        // Replaces any inspector-assigned Description and ImageAction with the shared operation
        // panel's result text and illustration, so Do writes into that panel.
        Description = OperationPanelConfiguration.manager.ResultatActions;
        ImageAction = OperationPanelConfiguration.manager.illustration;
    }

    public void Do()
	{
        // ActionClicked stays true for 0.4 seconds after PreventActionSpamming, so repeat clicks
        // in that window do nothing.
        if (!NavigationManager.manager.ActionClicked)
        {
        	SoundManager.manager.playSound(SoundManager.manager.transport);
        	SoundManager.manager.playSound(SoundManager.manager.truck);
        	NavigationManager.manager.PreventActionSpamming();
            OperationPanelConfiguration.manager.ToggleOffDetailsArmees();
            OperationPanelConfiguration.manager.Description.text = "";
            ImageAction.sprite = ImageBlitz;
        	Description.text = ActiveArmy.ResolveMonterAuFront(ActiveArmy, operation);
        }
	}

    public void PutName()
    {
        // The button label is the translated text looked up from nom.
        TxtBtn.text = I18n.DisplayText(nom);
    } 
}
