/*
 * Network helper that runs web requests as coroutines on one object kept across scenes.
 * Instantiate creates that object once. sendFeedback and sendPromoCode then start coroutines on it
 * that post a form carrying the app version and device identifier, and they report failures
 * through AlertOverlay on the given canvas. getTimestamp is itself a coroutine the caller must
 * start; it returns a server time in seconds through its callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;

public class T20NetworkPrefab : MonoBehaviour {

	public static T20NetworkPrefab networkPrefab;

	public static void Instantiate ()
	{
		if(networkPrefab == null)
		{
			GameObject networkObject = Instantiate(Prefabs.load(Prefabs.T20_NETWORK_PREFAB)) as GameObject;
			networkPrefab = networkObject.GetComponent<T20NetworkPrefab>();
			DontDestroyOnLoad (networkObject);
		}
	}

    public void sendFeedback (Canvas canvas, string feedback, string email, string type)
    {
        StartCoroutine(processSendingFeedback(canvas, feedback, email, type));
    }

    /// <summary>
    /// Exactly one callback runs: errorCallback on a network or HTTP error, otherwise
    /// successCallback with the parsed body.
    /// </summary>
    public IEnumerator getTimestamp(Action<long> successCallback, Action errorCallback)
    {
        string url = "http://timeserver.example:5000/timestamp/";
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.Send();

            if (www.isNetworkError || www.isHttpError)
            {
                errorCallback();
            }
            else
            {
                // The body must be a plain integer; anything else makes Parse throw, and then
                // neither callback runs.
                long timestampInSeconds = System.Int32.Parse(www.downloadHandler.text);
                successCallback(timestampInSeconds);
            }
        }
    }

    /// <summary>
    /// Posts the feedback form. Success shows nothing, a network failure shows the shared network
    /// alert, and an HTTP error status shows the feedback error alert.
    /// </summary>
    private IEnumerator processSendingFeedback(Canvas canvas, string feedback, string email, string type)
    {
        WWWForm form = new WWWForm();
        form.AddField("feedback", feedback);
        form.AddField("email", email);
        // The in-game rating is read from the app state at the moment of sending.
        form.AddField("in_game_rating", AppState.getHavingFunDefinition().getEntity().rating);
        form.AddField("type", type);
        form.AddField("app_version", Application.version);
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        UnityWebRequest request = UnityWebRequest.Post(RemoteSettingsManager.feedbackURI, form);
        yield return request.Send();

        // Network failure is checked before HTTP status, so at most one alert appears.
        if (request.isNetworkError)
        {
            complainAboutNetwork(canvas);
            yield break;
        }

        if (request.isHttpError)
        {
            AlertOverlay.load(canvas, "Error Sending Feedback", "There was an error sending your feedback! Try again later or contact us at help@support.example.", null);
            yield break;
        }
    }

    public void sendPromoCode(Canvas canvas, string promo)
    {
        StartCoroutine(processPromoCode(canvas, promo));
    }

    /// <summary>
    /// Posts the promo code and interprets the reply text: INVALID, EXPIRED and USED each show
    /// their own alert, and any other reply is taken as an amount.
    /// </summary>
    private IEnumerator processPromoCode(Canvas canvas, string promo)
    {
        WWWForm form = new WWWForm();
        form.AddField("promo", promo);
        form.AddField("app_version", Application.version);
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);


        UnityWebRequest request = UnityWebRequest.Post(RemoteSettingsManager.promoURI, form);
        yield return request.Send();

        if (request.isNetworkError)
        {
            complainAboutNetwork(canvas);
            yield break;
        }

        if (request.isHttpError)
        {
            AlertOverlay.load(canvas, "Error Sending Feedback", "There was an error processing your promo code. Try again later or contact us at help@support.example.", null);
            yield break;
        }

        string response = request.downloadHandler.text;

        if(response == "INVALID"){
            AlertOverlay.load(canvas, "Invalid Promo Code", "Your promo code is invalid. If this is a mistake, contact us at help@support.example.", null);
        }else if(response == "EXPIRED"){
            AlertOverlay.load(canvas, "Expired Promo Code", "Your promo code has expired. If this is a mistake, contact us at help@support.example.", null);
        }else if(response == "USED"){
            AlertOverlay.load(canvas, "Used Promo Code", "Your promo code is already used! If this is a mistake, contact us at help@support.example.", null);
        }else {
            // Example: a reply of "500" passes 500 to processInvestmentIncome; a reply that is not
            // a number makes int.Parse throw inside the coroutine.
            GameManager.bank.processInvestmentIncome(int.Parse(response));
        }
    }

    /// <summary>
    /// Shared by the feedback and promo requests for network failures.
    /// </summary>
    private void complainAboutNetwork(Canvas canvas)
    {
        AlertOverlay.load(canvas, "Network Error!", "There was an error processing your promo code. Make sure you have a valid network connection and try again or contact us at help@support.example.", null);
    }

}
