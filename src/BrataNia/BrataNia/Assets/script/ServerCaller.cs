/*
 * Declares a MonoBehaviour component whose body has no members.
 */
using UnityEngine;

public class ServerCaller : MonoBehaviour
{

}
