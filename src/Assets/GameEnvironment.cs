/*
 * Holds four inspector-assigned scene object references and has no behaviour of its own.
 */
using UnityEngine;

public class GameEnvironment : MonoBehaviour
{
    public GameObject zemin;
    public GameObject cars;
    public GameObject probs;
    public GameObject buildings;
}
