// Plays Unity's part: builds the scene the game's scripts expect, runs its frames, taps like a player.
using UnityEngine;
using UnityEngine.UI;

// Each argument is name:score; the last becomes the local player and the others the AI, e.g.
// Ayse:40 Sen:50.
Scene scene = new Scene(args);
// 1.5 seconds at 0.125 per frame is 12 frames.
scene.Run(1.5f);
scene.leaderboard.player_RowText_List.ForEach(row => Console.WriteLine(row.text));
Console.WriteLine("playerRank " + scene.leaderboard.playerRank);
CrossManager cross = scene.cross;
Console.WriteLine("ad shown: " + cross.parent.activeSelf + ", " + cross.image.rectTransform.sizeDelta + ", mini icon: " + cross.iconText.text);
// Invoking the banner Button's listeners stands in for a player's tap.
Tap("ad tapped", cross.image.GetComponent<Button>().onClick.Invoke);
Tap("mini icon tapped", cross.ShowAd);
Tap("ad closed", cross.CloseAd);

void Tap(string what, Action tap)
{
    tap();
    Console.WriteLine(what + ", panel: " + cross.parent.activeSelf);
}

public class Scene
{
    public LeaderboardManager leaderboard;
    public CrossManager cross;

    public Scene(string[] players)
    {
        // Drops behaviours of any earlier scene so only this scene's scripts get frames.
        Engine.Clear();
        GameManager game = Add<GameManager>();
        foreach (string entry in players)
        {
            // An entry with no colon or a non-numeric score throws here.
            string[] parts = entry.Split(':');
            Player player = Add<Player>();
            player.playerName = parts[0];
            player.score = int.Parse(parts[1]);
            game.aiPlayerList.Add(player);
        }
        // With no arguments this index throws.
        game.myPlayer = game.aiPlayerList[^1];
        game.aiPlayerList.Remove(game.myPlayer);
        game.AI_COUNT = game.aiPlayerList.Count;

        leaderboard = Add<LeaderboardManager>();
        leaderboard.player_RowText_List = Enumerable.Range(0, 5).Select(row => Add<Text>()).ToList();

        cross = Add<CrossManager>();
        cross.parent = new GameObject();
        cross.parent.SetActive(false);
        cross.image = Add<Image>();
        cross.image.gameObject.AddComponent<Button>();
        // Without this RectTransform, image.rectTransform would be null.
        cross.image.gameObject.AddComponent<RectTransform>();
        cross.miniIcon = Add<RawImage>();
        cross.iconText = Add<Text>();
        cross.iconParentForDisable = new GameObject();
    }

    /// <summary>
    /// Each component gets its own GameObject; a MonoBehaviour is registered and gets Awake at
    /// once.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public void Run(float seconds)
    {
        // 0.125 is exact in binary, so time sums exactly: 1 second runs 8 frames.
        for (float time = 0; time < seconds; time += 0.125f)
        {
            Engine.Frame(0.125f);
        }
    }
}
