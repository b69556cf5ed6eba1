/*
 * When the pointer presses this object, plays the click sound, shows panelfondu, then tells the
 * shared NextTurn instance to change the turn.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NextturnClicked : MonoBehaviour,IPointerDownHandler
{
    public GameObject panelfondu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SoundManager.manager.playSound(SoundManager.manager.clic);
        panelfondu.SetActive(true);
        NextTurn.nexturn.ChangeTurn();
    }
}
