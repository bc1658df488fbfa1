/*
 * Submits the saved player's name and score to a ranking service and loads the returned
 * leaderboard. SendScore posts a form built from DataManager.savedGames and waits for the reply in
 * the WaitForRequest coroutine. ParseJSON then stores the issued token and the player's position
 * back into savedGames, rebuilds the shared static scores list and asks the ManagerButtons object
 * to redraw it. Callers learn the outcome through OnSucces or OnFail.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using System.Collections;

public class ConnectionScore : MonoBehaviour
{

    private const string DRADEVEX_URL = "https://mediation.example/sdk/game.php";

    public static List<string> scores = new List<string>();

    #region Server Connection

    public delegate void Fail(string error);

    public delegate void Succes();

    public Succes OnSucces = null;

    public Fail OnFail = null;


    public void SendData()
    {

        // A blank name or a zero score sends nothing, so neither callback fires.
        if (!DataManager.savedGames.NAME.Equals(string.Empty) && DataManager.savedGames.score != 0)
        {
            SendScore(DataManager.savedGames.NAME, DataManager.savedGames.score);
        }
    }

    public void SendScore(string name, int score)
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("token", "YOUR_API_TOKEN");        
        form.AddField("game", "tank");
        form.AddField("ranking", "1");
        form.AddField("set", "1"); //si = 0 prueba, si = 1 ok
        form.AddField("name", name);

        // The token is sent only once the server has issued one; ParseJSON saves it from the first
        // successful reply and never overwrites it.
        if (!DataManager.savedGames.TOKEN.Equals(string.Empty))
        {
            form.AddField("token", DataManager.savedGames.TOKEN);
        }

        form.AddField("tot", score.ToString());
        byte[] rawData = form.data;

        WWW www = new WWW(DRADEVEX_URL, rawData, headers);
        StartCoroutine(WaitForRequest(www));


    }

    private IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            ParseJSON(www);
        }
        else
        {
            OnFail.Invoke(string.Empty);
        }
    }

    private void ParseJSON(WWW response)
    {
        try
        {
            Dictionary<string, object> dict =
                Json.Deserialize(response.text) as Dictionary<string, object>;
            string status = (string) dict["status"];
            // Any status other than ok leaves scores and savedGames unchanged and calls neither
            // callback.
            if (status.Equals("ok"))
            {
                if (DataManager.savedGames.TOKEN.Equals(string.Empty))
                {
                    DataManager.savedGames.TOKEN = (string) dict["token"];
                }

                // The server sends the position as a string, so it is parsed here. A bad value
                // throws and is reported as a failure below.
                DataManager.savedGames.position = int.Parse((string) dict["pos"]);

                List<System.Object> items = (List<System.Object>) dict["ranking"];
                scores.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    object name;
                    ((Dictionary<string, object>) items[i]).TryGetValue("nombre", out name);
                    object score;
                    ((Dictionary<string, object>) items[i]).TryGetValue("points", out score);
                    // Each entry becomes "name@points"; a missing key concatenates as empty, so an
                    // entry without a name becomes "@120".
                    scores.Add(name + "@" + score);
                }

                GameObject.Find("ManagerButtons").transform.GetComponent<ManagerButtons>().FillBestScores();

                if (OnSucces != null)
                {
                    // Exceptions thrown by FillBestScores or by OnSucces are caught below as well
                    // and reported through OnFail.
                    OnSucces.Invoke();
                }
            }

        }
        catch
        {
            // A malformed reply is reported as a failure with an empty message.
            if (OnFail != null)
            {
                OnFail.Invoke(string.Empty);
            }
        }
    }

    #endregion		

}
