/*
 * Once per second, builds a ranking from GameManager's AI players plus the local player, sorts it
 * by descending score, and writes the top five names into the UI rows. PlayerInfo supplies the
 * ordering through CompareTo, so List.Sort puts the highest score first. playerRank starts at one
 * past the AI count, which is last place, and changes only when the local player is among the top
 * five.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo : System.IComparable<PlayerInfo>
{
    public string username;
    public int score;
    public bool isPlayer;

    public PlayerInfo()
    {
    }
    public PlayerInfo(string username, int score, bool isPlayer)
    {
        this.username = username;
        this.score = score;
        this.isPlayer = isPlayer;
    }
    public int CompareTo(PlayerInfo other)
    {
        // Compares other to this rather than the reverse, so sorting is descending, e.g. scores 3
        // and 7 sort as 7, 3.
        return other.score.CompareTo(this.score);
    }
}



public class LeaderboardManager : MonoBehaviour
{
    public List<Text> player_RowText_List;
    public Text leaderList = null;
    public int playerRank = 0;
    public Text gameScore;

    /// <summary>
    /// Countdown in seconds, so the first refresh comes one second after start.
    /// </summary>
    float updateTime = 1f;

    private void Start()
    {
        playerRank = GameManager.instance.AI_COUNT + 1;
    }

    public void Update()
    {
        //Leaderboard Update
        updateTime -= Time.deltaTime;
        if (updateTime <= 0f)
        {
            updateTime = 1f;

            List<Player> playerList = GameManager.instance.aiPlayerList;
            List<PlayerInfo> playerInfo_List = new List<PlayerInfo>();

            for (int i = 0; i < playerList.Count; i++)
            {
                playerInfo_List.Add(new PlayerInfo());
                playerInfo_List[i].username = playerList[i].playerName;
                playerInfo_List[i].score = playerList[i].score;
                playerInfo_List[i].isPlayer = false;
            }

            //Adding player.
            playerInfo_List.Add(new PlayerInfo());
            playerInfo_List[playerInfo_List.Count - 1].username = GameManager.instance.myPlayer.playerName;
            playerInfo_List[playerInfo_List.Count - 1].score = GameManager.instance.myPlayer.score;
            playerInfo_List[playerInfo_List.Count - 1].isPlayer = true;

            playerInfo_List.Sort();

            // With fewer than five entries, no rows are written; player_RowText_List needs at
            // least five items.
            if (playerInfo_List.Count >= 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (playerInfo_List[i].isPlayer)
                    {
                        // The local player's row is coloured and shows no score.
                        player_RowText_List[i].text = (i + 1) + "- <color=#DE4D4EFF>" + playerInfo_List[i].username + "</color>";
                        playerRank = i + 1;
                    }
                    else
                    {
                        player_RowText_List[i].text = (i + 1) + "- " + playerInfo_List[i].username + " " + playerInfo_List[i].score;
                    }
                }
            }
        }
    }
}
