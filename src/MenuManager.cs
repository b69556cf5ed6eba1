/*
 * Holds the menu's button sprite and save-button label, publishes itself in Awake, and flips full
 * screen.
 */
using UnityEngine;
using TMPro;

public class MenuManager : MonoBehaviour {
    public static MenuManager menuManager;
    public Sprite UnSelectedBtn;
    public TextMeshProUGUI SaveTmp;

    void Awake()
    {
        menuManager = this;
    }

    public void Windowing()
    {
        Screen.fullScreen = !Screen.fullScreen;
    }
}
