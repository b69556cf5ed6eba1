/*
 * Data for one operation: its picture, its remaining resistance and the army assigned to it.
 */
using UnityEngine;

public class OperationStats : MonoBehaviour {
    public Sprite illustration;
    public int resistance;
    public ArmyStats armee;
}
