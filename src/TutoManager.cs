/*
 * Tracks the tutorial step and shows the text keyed tuto plus the step number, e.g. tuto3 at step
 * 3. TutoNext advances one step, then redraws.
 */
using UnityEngine;
using TMPro;

public class TutoManager : MonoBehaviour {
    public static TutoManager tuto;
    public int etapTuto;
    public TextMeshProUGUI TxtTuto;

    void Awake()
    {
        tuto = this;
    }

    public void SetupTuto()
    {
        TxtTuto.text = I18n.DisplayText("tuto" + etapTuto);
    }

    public void TutoNext()
    {
        etapTuto++;
        SetupTuto();
    }
}
