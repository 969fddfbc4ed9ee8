/*
 * Tests the feedback, promo-code and in-app purchase flows. The game's remote settings are
 * pointed, through a file named in T20_REMOTE_SETTINGS, at a local port where a GameServer.dll
 * process may be running. serve must run before any screen that contacts the server. Given no
 * codes, it starts no process, so requests to that port fail. Dispose kills the process and
 * deletes the three files kept beside dataPath. The purchase tests check the saved unlock state
 * and the lines written to facebook_events.log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

/// <summary>The plug-ins and the game's server: feedback, promo codes, purchases, analytics.</summary>
public class PluginTests : Play, IDisposable {
    /// <summary>
    /// This stays null when serve starts no process.
    /// </summary>
    Process server;
    /// <summary>
    /// The server is given this path and writes each feedback submission it receives there.
    /// </summary>
    string feedbackFile => dataPath + "-feedback.txt";

    static int freePort() {
        // Port 0 makes the system pick a free port. The listener is stopped right away so the
        // server can bind it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Points the game's remote settings at a port, with the server stand-in on it when codes are given.</summary>
    void serve(params string[] codes) {
        int port = freePort();
        if (codes.Length > 0) {
            string codesFile = dataPath + "-codes.txt";
            File.WriteAllLines(codesFile, codes);
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "GameServer.dll"), port.ToString(), codesFile, feedbackFile })
                start.ArgumentList.Add(arg);
            server = Process.Start(start);
            // Reading one line blocks until the server has printed its first output, before the
            // game sends any request.
            server.StandardOutput.ReadLine();
        }
        string settings = dataPath + "-remote.txt";
        File.WriteAllText(settings, $"feedback_uri=http://127.0.0.1:{port}/feedback/\npromo_uri=http://127.0.0.1:{port}/promo/\n");
        Environment.SetEnvironmentVariable("T20_REMOTE_SETTINGS", settings);
    }

    /// <summary>
    /// Kill is followed by WaitForExit so the process has ended before its files are deleted.
    /// </summary>
    public new void Dispose() {
        if (server != null) { server.Kill(); server.WaitForExit(); }
        foreach (string f in new[] { "-feedback.txt", "-codes.txt", "-remote.txt" }) File.Delete(dataPath + f);
        base.Dispose();
    }

    static string getInTouch(string feedback, string email) {
        open("start_menu");
        tap("click onClickGetInTouch");
        tap("type feedbackInputField " + feedback);
        return tap("type emailInputField " + email);
    }

    [Fact]
    public void FeedbackFromTheStartMenuReachesTheServer() {
        // A single line is written to the codes file so that the server process is started.
        serve("# none");
        getInTouch("More leagues please", "fan@example.com");
        tap("click onClickSubmitFeedback");
        string sent = File.ReadAllText(feedbackFile);
        Assert.Contains("feedback=More leagues please\n", sent);
        Assert.Contains("email=fan@example.com\n", sent);
        Assert.Contains("type=main_menu_get_in_touch\n", sent);
    }

    [Fact]
    public void FeedbackNeedsBothFieldsAndTellsOfANetworkError() {
        serve();
        // With an empty email the submit button stays disabled. It becomes enabled once an email
        // is typed.
        Assert.Contains("[not interactable] start_menu/canvas/get_in_touch_overlay(Clone)/yesButton", getInTouch("Hello", ""));
        Assert.False(find<GetInTouchOverlay>().yesButton.interactable);
        tap("type emailInputField fan@example.com");
        Assert.True(find<GetInTouchOverlay>().yesButton.interactable);
        // No server listens in this test, so submitting shows the network error alert.
        Assert.Contains("alert_overlay(Clone)/title: Network Error!", tap("click onClickSubmitFeedback"));
    }

    [Fact]
    public void PromoCodeCreditsTheBankOnceAndTellsWhyOthersFail() {
        serve("FRESH,50000,2099-12-31", "OLD,50000,2017-09-30");
        newGame();
        tap("click BankBalancePrefab.onClick");
        tap("click onClickInvestments");
        tap("click onClickAcknowledgeButton");
        Assert.Equal("investments", sceneName);
        int balance = game.bank.balance;
        string redeem(string code) {
            tap("type promoCodeInputField " + code);
            string screen = tap("click onClickRedeemPromoCode");
            tap("click onClickAcknowledgeButton");
            return screen;
        }
        // The first redemption credits 50,000. The lower-case repeat is refused as used, so codes
        // match regardless of case.
        Assert.DoesNotContain("overlay: AlertOverlay", redeem("FRESH"));
        Assert.Equal(balance + 50000, game.bank.balance);
        Assert.Contains("title: Used Promo Code", redeem("fresh"));
        Assert.Contains("title: Expired Promo Code", redeem("OLD"));
        Assert.Contains("title: Invalid Promo Code", redeem("NOPE"));
        // The refused codes leave the balance unchanged.
        Assert.Equal(balance + 50000, game.bank.balance);
        tap("click onClickBack");
        // The finances screen reports the redeemed amount as investment income.
        Assert.Contains("finances/investmentIncome: $50,000", tap("show"));
    }

    /// <summary>Opens the first player of the club and asks to edit his name, buying the unlock.</summary>
    static string buyNameEditing() {
        newGame();
        tap("click loadRosterUserTeam");
        tap("click RosterItemUserTeam#1.onClick");
        Assert.Equal("player_view", sceneName);
        tap("click onClickEditName");
        return tap("click onClickYes");
    }

    [Fact]
    public void NameEditingBoughtUnpaidStaysLocked() {
        buyNameEditing();
        tap("type nameEditField Bob");
        // The purchase is not paid, so the name field keeps its old text and the unlock stays
        // unbought. The log records a user-cancelled failure.
        Assert.NotEqual("Bob", find<PlayerView>().nameEditField.text);
        Assert.False(InGameEditAppStateDefinition.definition.getEntity().editBought);
        Assert.False(find<PlayerView>().editInProgressNameObject.activeSelf);
        Assert.Contains("IAP Purchase Failure | reason=UserCancelled", File.ReadAllText(Path.Combine(dataPath, "facebook_events.log")));
    }

    [Fact]
    public void PaidPurchaseIsRefusedByTheReceiptCheckAndGrantsNothing() {
        // The store now answers as paid, but receipt verification throws. Nothing is granted and
        // no purchase is counted.
        UnityEngine.Purchasing.UnityPurchasing.answerPaidForTests = true;
        string screen = buyNameEditing();
        Assert.Contains("title: Purchase Not Verified", screen);
        Assert.False(InGameEditAppStateDefinition.definition.getEntity().editBought);
        Assert.False(find<PlayerView>().editInProgressNameObject.activeSelf);
        Assert.Equal(0, AppState.getRandoShitDefinition().getEntity().purchasesMade);
        Assert.Contains("IAP Verification Exception", File.ReadAllText(Path.Combine(dataPath, "facebook_events.log")));
    }
}
