/*
 * Holds inspector-assigned scene positions for the AlbaWaiting spots, the hero's waiting spot, the
 * door and the three machines.
 */
using UnityEngine;

public class LocationGroup : MonoBehaviour { 
    public Transform[] AlbaWaiting;
    public Transform HeroWaiting;
    public Transform Door;
    public Transform CalculateMachine;
    public Transform NoodleMachine;
    public Transform BevarageMachine;  
}
