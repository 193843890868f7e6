using System.Net;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine stand-in's state is static, so the tests run in turn.
public class GameTests
{
    const string Published = "{'url':'https://apps.example/game','banner':'banner.png','yayinDurum':'true','icon':'icon.png','yazi':'Play now!'}";
    static readonly string ads;

    // The ad server stand-in serves a temporary folder as every request's proxy.
    static GameTests()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        foreach (string picture in new[] { "banner.png", "icon.png" })
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, picture), Path.Combine(folder, picture));
        }
        string url = "http://127.0.0.1:5081";
        new Thread(() => Assembly.Load("AdServer").EntryPoint.Invoke(null, new object[] { new[] { "--urls", url, "--ads", folder } })) { IsBackground = true }.Start();
        // With this proxy, requests to any host reach the local server, which routes them by path.
        HttpClient.DefaultProxy = new WebProxy(url);
        // Any HTTP answer, even an error status, ends the wait; only a refused connection retries,
        // every 100 ms.
        while (new WWW(url).error?.Contains("refused") == true)
        {
            Thread.Sleep(100);
        }
        ads = folder;
    }

    static CrossManager Load(string ad, GameStates state = GameStates.MENU)
    {
        // The server answers a request for game 132 on ios with this file; each Load overwrites
        // it.
        File.WriteAllText(Path.Combine(ads, "132-ios.json"), ad.Replace('\'', '"'));
        Scene scene = new Scene(new[] { "Ayse:40", "Sen:50" });
        // Set after Awake but before the first frame, so Start sees it.
        GameManager.instance.gameState = state;
        scene.Run(1.5f);
        return scene.cross;
    }

    [Fact]
    public void ShowsAPublishedWideBannerAndMiniIconAndOpensTheUrlOnATap()
    {
        CrossManager cross = Load(Published);
        Assert.True(cross.parent.activeSelf);
        Assert.Equal(new Vector2(1792, 896), cross.image.rectTransform.sizeDelta);
        Assert.Equal(16, cross.miniIcon.texture.width);
        Assert.Equal("Play now!", cross.iconText.text);

        // Console output is captured to find the OpenURL line and restored before asserting.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        cross.image.GetComponent<Button>().onClick.Invoke();
        Console.SetOut(console);
        Assert.False(cross.parent.activeSelf);
        Assert.Contains("OpenURL https://apps.example/game", output.ToString());

        cross.ShowAd();
        Assert.False(cross.iconParentForDisable.activeSelf);
        Assert.True(cross.parent.activeSelf);
        cross.CloseAd();
        Assert.False(cross.parent.activeSelf);
    }

    [Theory]
    [InlineData("{'url':'u','banner':'banner.png','yayinDurum':'false'}", GameStates.MENU)]
    [InlineData(Published, GameStates.INGAME)]
    [InlineData("<html>not an ad</html>", GameStates.MENU)]
    [InlineData("{'url':'u','banner':'missing.png','yayinDurum':'true'}", GameStates.MENU)]
    public void ShowsNoAdUnpublishedInGameUnreadableOrWithoutBanner(string ad, GameStates state)
    {
        // Unpublished, in game, not JSON, or banner missing: the panel stays hidden.
        Assert.False(Load(ad, state).parent.activeSelf);
    }

    [Fact]
    public void RanksEveryoneOnceASecond()
    {
        // Sen, last, is the player: 50 ranks behind 75 and 60, and Can's 12 falls off the five
        // rows.
        Scene scene = new Scene(new[] { "Ayse:40", "Mert:75", "Can:12", "Ece:60", "Deniz:33", "Sen:50" });
        scene.Run(1f);
        Assert.Equal(new[] { "1- Mert 75", "2- Ece 60", "3- <color=#DE4D4EFF>Sen</color>", "4- Ayse 40", "5- Deniz 33" }, scene.leaderboard.player_RowText_List.ConvertAll(row => row.text));
        Assert.Equal(3, scene.leaderboard.playerRank);
    }

    [Theory]
    [InlineData(0.875f, new[] { "A:4", "B:7", "C:1", "D:6", "Sen:5" })]
    [InlineData(1.5f, new[] { "A:4", "B:7", "C:1", "Sen:5" })]
    public void LeavesTheRowsBeforeASecondOrWithFewerThanFivePlayers(float seconds, string[] players)
    {
        // 0.875 seconds is 7 frames, short of a second; four players are fewer than the five rows.
        Scene scene = new Scene(players);
        scene.Run(seconds);
        Assert.All(scene.leaderboard.player_RowText_List, row => Assert.Null(row.text));
        // playerRank is expected to equal the player count, 5 or 4.
        Assert.Equal(players.Length, scene.leaderboard.playerRank);
    }
}
