/*
 * Sends gameplay, purchase, ad and navigation-error events to Facebook App Events through the
 * static FB.LogAppEvent and FB.LogPurchase calls, and does nothing in debug builds. Each public
 * log method first returns early when utils.isDebugBuild() is true, then builds a fresh
 * string-to-object parameter dictionary and adds its own event fields. Many methods then pass the
 * dictionary through the append helpers before logging. The helpers add keys in place and return
 * the same dictionary, so their result can be handed straight to the log call or reassigned.
 * appendDefaultFields reads the shared GameManager state and adds nothing until GameManager
 * reports it is initialized.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Holds no instance state; every member is static and is called through the class name.
/// </summary>
public class T20Analytics : MonoBehaviour {

    /// <summary>
    /// Sends only the slot value; the default game-state fields are not appended for this event.
    /// </summary>
    public static void logNewGame(SaveGameSlot slot) {
        // The same guard opens every log method, so debug builds never send events; the append
        // helpers have no guard of their own.
        if (utils.isDebugBuild()) 
            return;

        var eventParams = new Dictionary<string,object>();
        eventParams.Add("slot", slot);
        FB.LogAppEvent("New Game",null,eventParams);
    }

    public static void logContinueGame() {
        if (utils.isDebugBuild()) 
            return;
        // The default fields go into an empty dictionary, so if GameManager is not initialized the
        // event is sent with no parameters.
        FB.LogAppEvent("Continue Game",null, appendDefaultFields( new Dictionary<string, object>()));
    }

    /// <summary>
    /// Records only the chosen country's name; default fields are not added, so the "league" key
    /// cannot collide here.
    /// </summary>
    public static void logLeguePick(Country country) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("league", country.name);
        FB.LogAppEvent("League Select",null,eventParams);
    }

    public static void logTeamPick(Team team) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("team", team.name);
        FB.LogAppEvent("Team Select",null,eventParams);
    }

    public static void logFacebookShareError(string error) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        // appendSceneName uses Add, so "scene_name" must not already be in the dictionary or Add
        // throws ArgumentException.
        appendSceneName(eventParams);
        eventParams.Add("error", error);
        FB.LogAppEvent("Facebook Share Error",null,eventParams);
    }

    public static void logFacebookShareSuccess(string postID) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        appendSceneName(eventParams);
        eventParams.Add("postID", postID);
        FB.LogAppEvent("Facebook Share Success",null,eventParams);
    }


    public static void logInvestmentsSceneLoad(string referrerScene) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        // The referrer scene name is stored under the key "referer", and the default game-state
        // fields follow it.
        eventParams.Add("referer",referrerScene);
        appendDefaultFields(eventParams);
        FB.LogAppEvent("Investments Scene Visit",null,eventParams);
    }

    public static void logMarketPurchase(Player playerBought, int playerCost) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("player_cost", playerCost);
        // Player fields and default fields use disjoint keys (batting, bowling, bowling_style,
        // type, age versus balance, league, team and so on). Dictionary.Add throws on a repeated
        // key, so any new key must stay distinct across the helpers and the caller.
        appendPlayerFields(eventParams, playerBought);
        appendDefaultFields(eventParams);
        FB.LogAppEvent("Market Purchase",null,eventParams);

    }

    public static void logEndOfSeason() {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        // Reassigning is harmless because appendDefaultFields returns the same instance it was
        // given.
        eventParams = appendDefaultFields(eventParams);
        eventParams.Add("net_income", GameManager.bank.getNetIncomeThisSeason());
        eventParams.Add("net_expenditure", GameManager.bank.getNetExpenditureThisSeason());

        // Any division that is neither first nor second falls through to "End of CL Season".
        if (GameManager.currentGame.currentSeason.division.isFirstDivision()) {
            FB.LogAppEvent("End of D1 Season",null,eventParams);
        } else if (GameManager.currentGame.currentSeason.division.isSecondDivision()) {
            FB.LogAppEvent("End of D2 Season",null,eventParams);
        } else {
            FB.LogAppEvent("End of CL Season",null,eventParams);
        }

        // The generic event reuses the same dictionary, so every season end sends two events: one
        // specific to the division and this one.
        FB.LogAppEvent("End of Season",null,eventParams);
    }

    public static void logStadiumUpdate(int level) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("level", level);
        appendDefaultFields(eventParams);
        FB.LogAppEvent("Stadium Upgrade",null,eventParams);
    }

    public static void logTrainingFacilityUpgrade(int level) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("level", level);
        appendDefaultFields(eventParams);
        FB.LogAppEvent("Training Facility Upgrade",null,eventParams);
    }

    public static void logHavingFunRating(int rating) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("rating", rating);
        appendDefaultFields(eventParams);
        FB.LogAppEvent("Having Fun Rating",null,eventParams);
    }

    public static void logEndOfMatch(Scorecard scorecard) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("first_innings_runs", scorecard.firstInning.runsScored);
        eventParams.Add("first_innings_wickets", scorecard.firstInning.wickets);

        eventParams.Add("second_innings_runs", scorecard.secondInning.runsScored);
        eventParams.Add("second_innings_wickets", scorecard.secondInning.wickets);

        // Match duration is stored as end time minus start time, in whatever unit those scorecard
        // fields hold.
        eventParams.Add("game_time", scorecard.matchEndTime - scorecard.matchStartTime);

        appendDefaultFields(eventParams);

        Team winner = scorecard.getWinningTeam();
        // The year goes into the event name but is capped. For example, year 2031 gives "Match Win
        // 2031", while any year of 2050 or later gives "Match Win 2050+".
        string yearString = "2050+";
        if (GameManager.currentSeason.year < 2050) {
            yearString = "" + GameManager.currentSeason.year;
        }

        // A null winner is logged as a tie, a winner that is the user's team as a win, and any
        // other winner as a loss. "Match End" then follows with the same parameters.
        if (winner == null) {
            FB.LogAppEvent("Match Tie " + yearString,null,eventParams);
        } else if (winner.isUserTeam()) {
            FB.LogAppEvent("Match Win " + yearString,null,eventParams);
        } else {
            FB.LogAppEvent("Match Loss " + yearString,null,eventParams);
        }

        FB.LogAppEvent("Match End",null,eventParams);
    }

    public static void logClick(string eventName, string value) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        appendDefaultFields(eventParams);
        appendSceneName(eventParams);
        eventParams.Add("value", value);
        // The event name is the prefix plus the caller's name. For example, eventName "Settings"
        // produces "ClickWithValue-Settings", and the clicked value travels as a parameter.
        FB.LogAppEvent("ClickWithValue-" + eventName,null,eventParams);
    }

    public static void logClickAsEvent(string name) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        appendDefaultFields(eventParams);
        appendSceneName(eventParams);
        // This is like logClick but without a value parameter; the caller's name becomes "Click-"
        // plus that name.
        FB.LogAppEvent("Click-" + name,null, eventParams);
    }

    public static void logYesNoOverlayClick(Type overlayType, bool yesOrNo) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        eventParams.Add("yesorno", yesOrNo);
        // The event name comes from the overlay's runtime type name. For example, a type named
        // ConfirmOverlay gives "Overlay-ConfirmOverlay", and the yes/no answer is a bool
        // parameter.
        FB.LogAppEvent("Overlay-" + overlayType.Name,null, appendDefaultFields(eventParams));
    }

    public static void logStartMatch() {
        if (utils.isDebugBuild()) 
            return;
        FB.LogAppEvent("Start Match",null, appendDefaultFields(new Dictionary<string,object>()));
    }

    public static void logPlayerHealed(Player player) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        appendDefaultFields(eventParams);
        appendPlayerFields(eventParams, player);
        FB.LogAppEvent("Player Healed",null, eventParams);
    }

    public static void logPlayerEdited(string oldName, string newName) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string,object>();
        appendDefaultFields(eventParams);
        eventParams.Add("Old Player Name", oldName);
        eventParams.Add("New Player Name", newName);
        FB.LogAppEvent("Player Name Edited",null, eventParams);
    }

    /// <summary>
    /// Every IAP event follows the same order: its own keys first, then the purchase counters, then
    /// the default game-state fields.
    /// </summary>
    public static void logIAPNotInitialized(string productID) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("product_id",productID);
        eventParams = appendPurchaseData (eventParams);
        FB.LogAppEvent ("IAP Not Initialized", null, appendDefaultFields (eventParams));
    }

    public static void logIAPInitFailure(string reason) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("reason",reason);
        eventParams = appendPurchaseData (eventParams);
        FB.LogAppEvent("IAP Init Failure", null, appendDefaultFields (eventParams));
    }

    public static void logIAPVerificationException(string message, string productID) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("message",message);
        eventParams.Add("product",productID);
        eventParams = appendPurchaseData (eventParams);
        FB.LogAppEvent("IAP Verification Exception", null, appendDefaultFields (eventParams));
    }

    public static void logIAPPurchasingFailure(string reason) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("reason",reason);
        eventParams = appendPurchaseData (eventParams);
        FB.LogAppEvent("IAP Purchase Failure", null, appendDefaultFields (eventParams));
    }

    public static void logIAPPurchaseSuccess(string localCurrencyCode, decimal localPrice) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams = appendPurchaseData (eventParams);
        // LogPurchase takes a float, so the decimal price is converted with Convert.ToSingle (for
        // example 4.99m becomes the nearest float to 4.99). The currency code is passed through
        // unchanged.
        FB.LogPurchase(System.Convert.ToSingle(localPrice), localCurrencyCode, appendDefaultFields (eventParams));
    }

    public static void logBoost() {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        FB.LogAppEvent("Boost", null, appendDefaultFields (eventParams));
    }

    public static void logAdView(int ad_time, string ad_click_time, string ad_complete_time) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("ad_time",ad_time);
        eventParams.Add("ad_click_time", ad_click_time);
        eventParams.Add("ad_complete_time",ad_complete_time);
        // The attempt and completion counters are read from the ads entity at the moment of
        // logging, so they reflect any updates made before this call.
        eventParams.Add("num_attempted",AppState.getAdsDefinition().getEntity().numAttempted);
        eventParams.Add("num_completed",AppState.getAdsDefinition().getEntity().numCompleted);

        FB.LogAppEvent("Ad View", null, appendDefaultFields (eventParams));
    }

    public static void logAdFail(string result) {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        eventParams.Add("result",result);
        eventParams.Add("num_attempted",AppState.getAdsDefinition().getEntity().numAttempted);
        eventParams.Add("num_completed",AppState.getAdsDefinition().getEntity().numCompleted);
        FB.LogAppEvent("Ad Fail", null, appendDefaultFields (eventParams));
    }


    public static void logAdSkipped() {
        if (utils.isDebugBuild()) 
            return;
        var eventParams = new Dictionary<string, object> ();
        FB.LogAppEvent("Ad Skipped", null, appendDefaultFields (eventParams));
    }

    /// <summary>
    /// Adds the current scene name under "scene_name" to the given dictionary and returns that same
    /// instance.
    /// </summary>
    public static Dictionary<string, object> appendSceneName(Dictionary<string,object> dictionary) {
        dictionary.Add("scene_name", Scene.getCurrentSceneName());
        return dictionary;
    }

    /// <summary>
    /// Requires a non-null player with a non-null bowlerType, since the method dereferences both.
    /// </summary>
    public static Dictionary<string,object> appendPlayerFields(Dictionary<string,object> dictionary, Player player) {
        dictionary.Add("batting",player.getBattingSkill());
        dictionary.Add("bowling",player.getBowlingSkill());
        dictionary.Add("bowling_style",player.bowlerType.style);
        dictionary.Add("type",player.getPlayerTypeDescription());
        dictionary.Add("age",player.age);
        return dictionary;
    }

    public static Dictionary<string, object> appendDefaultFields(Dictionary<string, object> dictionary) {
        // Before GameManager is initialized, the dictionary is returned untouched, so events sent
        // then carry only their own keys.
        if (!GameManager.isInitialized()) return dictionary;

        // The thirteen keys below snapshot the current game: bank balance, league, team, year,
        // league position, next round, wins, training and stadium levels, reputation, division
        // title, and team batting and bowling ability.
        dictionary.Add ("balance", GameManager.currentGame.bankBalance);
        dictionary.Add ("league", GameManager.currentGame.league.country.name);
        dictionary.Add("team", GameManager.currentGame.playerTeam.name);
        dictionary.Add ("year", GameManager.currentGame.currentYear);
        dictionary.Add ("pos", GameManager.currentGame.currentSeason.getUserTeamLeaguePosition ());
        dictionary.Add ("round", GameManager.currentGame.currentSeason.nextRoundNumber);
        dictionary.Add ("wins", GameManager.currentGame.currentSeason.getGamesWonFor (GameManager.currentGame.playerTeam));
        dictionary.Add ("training", GameManager.currentGame.training.trainingLevel);
        dictionary.Add ("stadium", GameManager.currentGame.stadium.level);
        dictionary.Add ("rep", GameManager.currentGame.reputation);
        dictionary.Add("division", GameManager.currentGame.currentSeason.division.printableDivsionTitle);
        dictionary.Add("bat",GameManager.currentGame.playerTeam.getBattingAbility());
        dictionary.Add("bowl",GameManager.currentGame.playerTeam.getBowlingAbility());

        return dictionary;
    }

    public static Dictionary<string, object> appendPurchaseData(Dictionary<string, object> dictionary) {
        // Adds the purchase count and whether IAP initialization ever succeeded, read from an
        // AppState entity.
        dictionary.Add("purchases_made", AppState.getRandoShitDefinition().getEntity().purchasesMade);
        dictionary.Add("was_init_ever_successful", AppState.getRandoShitDefinition().getEntity().wasInitEverSuccessful);
        return dictionary;
    }

    public static void logSceneAlreadyLoadedException(Dictionary<string, string> sceneMap) {
        if (utils.isDebugBuild()) 
            return;
        Dictionary<string,object> eventParams = new Dictionary<string, object>();
        // The whole scene map is encoded into one string with MiniJson.JsonEncode, so it travels
        // as a single parameter value.
        eventParams.Add("scene_map",  MiniJson.JsonEncode(sceneMap));
        FB.LogAppEvent("SceneAlreadyLoadedException",null,eventParams);
    }

    public static void logNoPreviousSceneException(Dictionary<string, string> sceneMap, string currentScene) {
        if (utils.isDebugBuild()) 
            return;
        Dictionary<string,object> eventParams = new Dictionary<string, object>();
        eventParams.Add("scene_map",  MiniJson.JsonEncode(sceneMap));
        eventParams.Add("current_scene",currentScene);
        FB.LogAppEvent("NoPreviousSceneException",null,eventParams);
    }

    public static void logSkippedOverlay(OverlayType type) {
        if (utils.isDebugBuild()) 
            return;
        Dictionary<string,object> eventParams = new Dictionary<string, object>();
        // The OverlayType value itself is stored as the parameter; no default fields are appended.
        eventParams.Add("type",type);
        FB.LogAppEvent("SkippedOverlayException",null,eventParams);
    }
}
