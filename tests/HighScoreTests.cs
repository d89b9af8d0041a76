/*
 * Checks the high-score table against a local score server started by scoreServer, which routes
 * the game's requests through http_proxy. One test seeds scores and reads the top three rows plus
 * the player's rank. The other plays to a fall and queries the server for the player's posted
 * entry.
 */
using System;
using System.Net;
using UnityEngine;
using theWalk;
using Xunit;

public class HighScoreTests : Game
{
    [Fact]
    public void TableShowsTheTopThreeAndThePlayersRankOrStaysEmptyWhenTheServerIsDown()
    {
        // With requests routed to loopback port 9, opening the table must log no exception and
        // leave the player's row empty.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        launchKnownPlayer();
        Assert.DoesNotContain("Exception", logOf(() => Scene.click("OpenHighScores")));
        Assert.Equal("", text("thisPlayer"));
        Assert.True(shown("highscorePanel"));
        Scene.click("CloseHighScores");

        using (HttpListener server = scoreServer())
        {
            new WWW("http://scores.example/Walk/postScore.php?UniqID=B&name=Bob&score=70");
            new WWW("http://scores.example/Walk/postScore.php?UniqID=C&name=Cem&score=50");
            // Cem's lower second score is dropped, so Ann's 20 ranks 4th behind 70, 50 and 40.
            new WWW("http://scores.example/Walk/postScore.php?UniqID=C&name=Cem&score=30");
            new WWW("http://scores.example/Walk/postScore.php?UniqID=D&name=Dee&score=40");
            new WWW("http://scores.example/Walk/postScore.php?UniqID=ANN&name=Ann&score=20");
            PlayerPrefs.SetInt("highScore", 20);
            Scene.click("OpenHighScores");
            Assert.Equal("1 Bob 70", text("firstPlayer"));
            Assert.Equal("2 Cem 50", text("secondPlayer"));
            Assert.Equal("3 Dee 40", text("thirdPlayer"));
            Assert.Equal("4 Ann 20", text("thisPlayer"));
            Scene.click("CloseHighScores");
            Assert.True(shown("menuPanel"));
            Assert.False(shown("highscorePanel"));
        }
    }

    [Fact]
    public void ANewBestAtAFallIsSavedAndPosted()
    {
        using (HttpListener server = scoreServer())
        {
            launchKnownPlayer();
            startRun();
            balance(100);
            fall();
            int best = PlayerPrefs.GetInt("highScore");
            // 100 balanced frames give 5 metres, so the saved best is at least 5 and is posted at
            // rank 1.
            Assert.True(best >= 5);
            Assert.Contains("\"me\":{\"name\":\"Ann\",\"rank\":1}", new WWW("http://scores.example/Walk/getAllScore.php?UniqID=ANN").text);
            Assert.Contains("{\"name\":\"Ann\",\"score\":" + best + "}", new WWW("http://scores.example/Walk/getAllScore.php?UniqID=ANN").text);
        }
    }
}
