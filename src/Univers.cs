/*
 * Holds the tutorial and PBEM flags, published through Awake.
 */
using UnityEngine;

public class Univers : MonoBehaviour {
    public static Univers univers;
    public bool Tutoriel;
    public bool isPBEM;

    void Awake()
    {
        univers = this;
    }
}
