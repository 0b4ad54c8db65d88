/*
 * Seven creature kinds, ending with Zombie, valued zero through six by default.
 */
using UnityEngine;


public enum AnimalType
{
    Stag,  
    Rabbit,
    Wolf, 
    Boar, 
    Eagle,
    Duck,
    Zombie,
}
