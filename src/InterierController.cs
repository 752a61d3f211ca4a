/*
 * Keeps scene references to a control machine and three plant objects.
 */
using UnityEngine;

public class InterierController : MonoBehaviour
{
    public GameObject ControlMachine;
    public GameObject Plant1;
    public GameObject Plant2;
    public GameObject Plant3;
}
