/*
 * Holds the game state, the AI players and the local player; Awake stores the newest instance in
 * the static field.
 */
using System.Collections.Generic;
using UnityEngine;

public enum GameStates
{
    MENU,
    INGAME
}

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public GameStates gameState;
    public int AI_COUNT;
    public List<Player> aiPlayerList = new List<Player>();
    public Player myPlayer;

    private void Awake()
    {
        instance = this;
    }
}
