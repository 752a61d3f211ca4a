/*
 * Noodle machine object that inherits only the IsUsing flag from Product.
 */
using UnityEngine;

public class NoodleMachine : Product
{

}
