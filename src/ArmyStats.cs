/*
 * Resolves the two front actions for an army and formats each result through I18n. The army's
 * front field links them: mopping up works only once the army has moved up to that same operation.
 */
using System;
using UnityEngine;

public class ArmyStats : MonoBehaviour {
    public string nom;
    public int force;
    // The operation whose front the army holds, none at first.
    public OperationStats front;

    /// <summary>
    /// The army passed in is used, not this instance. Moving up to the operation already held gives
    /// dejaAuFront, and front is set to the operation in either case.
    /// </summary>
    public string ResolveMonterAuFront(ArmyStats army, OperationStats operation)
    {
        string resultat = army.front == operation ? "dejaAuFront" : "monteAuFront";
        army.front = operation;
        return string.Format(I18n.DisplayText(resultat), army.nom);
    }

    public string ResolveNettoyage(ArmyStats army, OperationStats operation)
    {
        if (army.front != operation)
        {
            return string.Format(I18n.DisplayText("pasAuFront"), army.nom);
        }
        // Clamped at 0. Falaise: 20 − 25 gives 0, so secteurNettoye. Caen: 50 − 30 gives 20, so
        // resistanceRestante with 20.
        operation.resistance = Math.Max(0, operation.resistance - army.force);
        string resultat = operation.resistance == 0 ? "secteurNettoye" : "resistanceRestante";
        return string.Format(I18n.DisplayText(resultat), army.nom, operation.resistance);
    }
}
