/*
 * Declares an empty singleton component that adds no behavior of its own.
 */
using UnityEngine;

public class UpsightController : SingletonBehaviour<UpsightController> 
{
}
