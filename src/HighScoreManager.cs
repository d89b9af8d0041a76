/*
 * Keeps an online leaderboard for the player. GenerateUniqueID builds an ID from the name, the
 * device and the clock, encodes it, and saves both the name and the ID in PlayerPrefs.
 * PostHighScore and GetHighScore read them back from there, falling back to "commonID".
 * UpdateScores runs GetHighScore, which parses the server's JSON into playerScores and then calls
 * UpdateHighScores to fill the four Text labels. Start must run before either coroutine, because
 * it creates the array and sets both base URLs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HighScoreManager : MonoBehaviour {

    /// <summary>
    /// UrlEncode turns only these characters into %XX; every other character is copied as it is.
    /// </summary>
    static readonly string reservedCharacters = "!*'();:@&=+$,/?%#[]";

    string uniqueID;
    string name;
    string getUrl;
    string postUrl;

    /// <summary>
    /// Four slots: indexes 0–2 hold the global top three, and index 3 holds this player's own rank.
    /// </summary>
    PlayerHighscore[] playerScores;

    public Text firstPlayer, secondPlayer, thirdPlayer, thisPlayer;

    // Use this for initialization
    void Start () {
        playerScores = new PlayerHighscore[4];
        getUrl = "http://scores.example/Walk/getAllScore.php?UniqID=";
        postUrl = "http://scores.example/Walk/postScore.php?UniqID=";
    }

    /// <summary>
    /// The ID joins these parts with dashes: name, device model, seconds since epochStart in hex,
    /// Time.time in microseconds in hex, and a random number below 1e9 in hex. For example,
    /// Time.time 2.5 gives 2500000, which is "2625A0".
    /// </summary>
    public string GenerateUniqueID(string nm)
    {
        name = nm;
        PlayerPrefs.SetString("name", nm);
		System.Random random = new System.Random();
		DateTime epochStart = new System.DateTime (1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;

        uniqueID = name + "-" + SystemInfo.deviceModel + "-" + string.Format("{0:X}", Convert.ToInt32(timestamp)) + "-" + string.Format("{0:X}", Convert.ToInt64(Time.time * 1000000)) + "-" + string.Format("{0:X}", random.Next(1000000000));

        Debug.Log("Generated Unique ID: "+uniqueID);
        // The saved and returned ID is already encoded, so PostHighScore adds it to the URL
        // without escaping it again.
        uniqueID = UrlEncode(uniqueID);
        PlayerPrefs.SetString("uniqueID", uniqueID);
		return uniqueID;
	}

    private string UrlEncode(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;
 
        var sb = new System.Text.StringBuilder();
 
        foreach (char @char in value) {

            // Each reserved character becomes % plus two uppercase hex digits, e.g. '#' becomes
            // "%23".
            if (HighScoreManager.reservedCharacters.IndexOf(@char) == -1) // if it is not a reserved character
                        sb.Append(@char);
            else
                        sb.AppendFormat("%{0:X2}", (int)@char);
        }
        return ConvertTurkishChars(sb.ToString());
    }

    string ConvertTurkishChars(string text)
    {
		// The two arrays pair up by index and must stay the same length. The last pair maps a
		// space to empty, so spaces are dropped: "a b/c" ends up as "AB%2FC".
		string[] turkishChars = new[] { "Ğ", "ğ", "Ü", "ü", "Ş", "ş", "İ", "ı", "Ö", "ö", "Ç", "ç", " " };
        string[] englishChars = new[] { "G", "g", "U", "u", "S", "s", "I", "i", "O", "o", "C", "c", "" };

        for (int i = 0; i < turkishChars.Length; i++)
        {
            text = text.Replace(turkishChars[i], englishChars[i]);
        }
		// The whole string is uppercased, the name letters included; the %XX hex digits are
		// already uppercase.
		text = text.ToUpper ();
        return text;
    }

    IEnumerator GetHighScore(){
        WWW www = new WWW(getUrl+PlayerPrefs.GetString("uniqueID","commonID"));

        yield return www;

		JSONObject jsonTemp = new JSONObject(www.text);

        // Only a "Success" status gets parsed. On any other response the slots keep their earlier
        // values, or null, and the labels are still refreshed.
        bool isSucces = jsonTemp.GetField("status") != null && jsonTemp.GetField("status").str == "Success";
        if(isSucces){

			JSONObject jsonGlobal = jsonTemp.GetField("result").GetField("globalScore");
			int i = 0;
			// Only the first three entries fill slots. Later ones are looped over but ignored, and
			// if there are fewer than three, the remaining slots are left unchanged.
			foreach(JSONObject j in jsonGlobal.list){
				string oName = j.GetField("name").str;
				int oScore = (int)j.GetField("score").f;
				if(i<3){
					playerScores[i] = new PlayerHighscore(oName,oScore,i + 1);
					i++;
				}
			}

			JSONObject jsonMe = jsonTemp.GetField ("me");
			string myName = jsonMe.GetField("name").str;
			int myRank = (int)jsonMe.GetField("rank").f;
			// The score here is a 0 placeholder; UpdateHighScores shows the local "highScore" pref
			// instead.
			playerScores[3] = new PlayerHighscore(myName,0,myRank);

        }
        UpdateHighScores();
    }
    public void UpdateScores(){
        // The coroutine is started by its name, so this string must match the method name exactly.
        StartCoroutine("GetHighScore");
    }

    void UpdateHighScores(){
        // Each label has its own try/catch, so a null slot or an unassigned Text skips only that
        // one label.
        for(int i = 0; i < playerScores.Length ; i++){
            if(i == 0){
                try{
                    firstPlayer.text = "1 "+playerScores[0].name + " " + playerScores[0].score;
                }
                catch(Exception){
                }
            }
            else if(i == 1){
                try{
                    secondPlayer.text = "2 "+playerScores[1].name + " " + playerScores[1].score;
                }catch(Exception){}
            }
            else if(i == 2){
                try{
                    thirdPlayer.text = "3 "+playerScores[2].name + " " + playerScores[2].score;
                }
                catch(Exception){
                }
            }
            else if(i == 3){
                try{
                    thisPlayer.text = playerScores[3].rank+" " + playerScores[3].name + " " + PlayerPrefs.GetInt("highScore",0);
                }
                catch(Exception){}
            }
        }
    }

    public void PostScore(int score){
        StartCoroutine("PostHighScore", score);
    }

    IEnumerator PostHighScore(int score){
        name = PlayerPrefs.GetString("name", "noName");
        uniqueID = PlayerPrefs.GetString("uniqueID","commonID");
        // Only the name is escaped here.
        WWW www = new WWW(postUrl + uniqueID + "&name=" + WWW.EscapeURL(name) + "&score=" + score);

        yield return www;

		JSONObject jsonTemp = new JSONObject(www.text);
		
		// The outcome is only logged; a failed post is not retried.
		bool isSucces = jsonTemp.GetField("status") != null && jsonTemp.GetField("status").str == "Success";

        if(isSucces){
            Debug.Log("highscore posted");  
        }
        else{
            Debug.Log("highscore could not be posted");
        }

    }

}

/// <summary>
/// A plain holder for one leaderboard row.
/// </summary>
public class PlayerHighscore{

    public string name;
    public int score;
    public int rank;

    public PlayerHighscore(string nm,int scr,int rnk){
        name = nm;
        score = scr;
        rank = rnk;
    }


}
