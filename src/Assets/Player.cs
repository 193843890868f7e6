/*
 * A component holding one player's name and integer score.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public string playerName;
    public int score;
}
