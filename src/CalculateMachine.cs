/*
 * Calculate machine object that inherits only the IsUsing flag from Product.
 */
using UnityEngine;

public class CalculateMachine : Product
{

}
