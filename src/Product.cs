/*
 * Base component with the IsUsing flag shared by seats, machines and waiting spots.
 */
using UnityEngine;

public class Product : MonoBehaviour
{
    public bool IsUsing;
}
