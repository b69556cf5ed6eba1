using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OpenWiki : MonoBehaviour
{
    public Button BtnWiki;
    public TextMeshProUGUI TxtBtn;
    public string nom;

    void Start()
    {
        //Ajoute la méthode au button
        BtnWiki.onClick.AddListener(DisplayWiki);
    }

    /// <summary>
    /// Only shows the wiki panel; the button label is set separately through PutName.
    /// </summary>
    private void DisplayWiki()
    {
        NavigationManager.manager.PanelWikiActions.SetActive(true);
    }

    //Methode pour mettre le nom du panel dans le bouton
    public void PutName()
    {
        // Label is the translation of nom, so nom must be a translation key.
        TxtBtn.text = I18n.DisplayText(nom);
    }
}
