/*
 * Holds the head coach's help messages as public static strings, one per screen or situation. A
 * "\n\n" inside a message marks a paragraph break. EyeOnCashCheckPoint passes
 * EYE_ON_CASH_HELP_TEXT to AssistantOverlay.load, which shows it in the assistant overlay. These
 * are ordinary static fields rather than constants, so any code can reassign them at runtime.
 */
using UnityEngine;

public class Assistant {

	/// <summary>
	/// By its wording this is the first message of the new-game flow. It asks the player to pick a
	/// league by swiping.
	/// </summary>
	public static string LEAGUE = "Welcome to Wicket Cricket!\n\nI'm Robert, the head coach. I'll generally be around on the top left-hand side of the screen to help you out.\n\nWhy don't we get started? First, select the league you want to play in. You can swipe to select different leagues.";

	/// <summary>
	/// The follow-up to the league message, asking the player to pick a team.
	/// </summary>
	public static string TEAM_SELECT = "Well done! Now it's time to pick a team for you to take charge of.\n\nYou can swipe to select different teams.";

	/// <summary>
	/// The name is spelled as shown. The text says the user's team begins in the second division.
	/// ChampionsLeague.isChampionsLeagueQualified normally needs a top-two finish in the first
	/// division.
	/// </summary>
	public static string SHOW_DIVISONS = "Alright, we're nearly ready to start! Your team will start off in Divison 2. Progress through the divisions and win the Champions League for ultimate glory!";

	/// <summary>
	/// Heading text for the list of qualified Champions League teams.
	/// </summary>
	public static string CHAMPIONS_LEAGUE_QUALIFICATION = "Here are the teams that have qualified for the Champions League!";

	/// <summary>
	/// The first-visit variant of MAIN_MENU. It adds a tip to start by building the team in the
	/// player market.
	/// </summary>
	public static string MAIN_MENU_FIRST_TIME = "Great, welcome to the start of your first season! Before I let you go, this is your team management center. Click on the different buttons for information about your club. \n\nPro Tip - The first thing to do is build your team. You can do that by heading over to the player market.";

	/// <summary>
	/// The shorter main-menu message for later visits.
	/// </summary>
	public static string MAIN_MENU = "This is your team-management center.\n\nClick on the different buttons for information about your club.";

	/// <summary>
	/// This message ends with a single trailing newline, unlike the others.
	/// </summary>
	public static string TRAINING = "You can train players to improve their skills. Upgrading your training facilities will let you train more players and also increase your clubs reputation.\n";

	/// <summary>
	/// Explains that the final league position affects prize money for the next season.
	/// </summary>
	public static string STANDINGS = "This is the league table. While you might not win the league every time, where you finish still matters.\n\nYour position at the end of the season will influence the prize money you get and, consequently, how much money you have to spend the following season.";

	public static string STADIUM = "Your stadium gives you a steady source of income for home games. Keep an eye on ticket prices to ensure you revenue!";

	/// <summary>
	/// Says sponsor offers scale with the club's reputation.
	/// </summary>
	public static string SPONSOR_SELECT = "Sponsors give you money over the course of the season with the amount of money offered depending on your club's reputation. Make sure to think carefully before agreeing to a deal!";

	/// <summary>
	/// The second paragraph advises that long contracts are easier to agree and short ones usually
	/// cost higher wages.
	/// </summary>
	public static string PLAYER_CONTRACT = "Contract negotiations make up a critical part of managing a club. Offer too much, and you'll run out of money quickly. Offer too little and you might not reach an agreement!\n\nTip: Players prefer long contracts and you're more likely to reach an agreement when offering one. Short contracts will almost always require higher wages!";

	/// <summary>
	/// Says market players depend on reputation, training and stadium levels. This matches the
	/// three requirement rows filled in by MarketItemRequirementPrefab.
	/// </summary>
	public static string MARKET = "You can find new players for your team here. The players available change often, so come back later for more options.\n\nThe quality of players willing to sign depends on your team's reputation, training & stadium facilities. You can find the requirements for each player on the left-hand side.";

	public static string BOOSTS = "Boosts improve a player's ability for one game. You can purchase more boosts if you run out.\n\nPro Tip: When used wisely, boosts are extremely powerful and increase your odds of winning must-win games.";

	/// <summary>
	/// Links to the investments screen. LowOnCashCheckPoint also leads the player there.
	/// </summary>
	public static string INVESTMENTS = "This is the investments screen. You can get a quick top-up here if you are running low on cash.";

	/// <summary>
	/// States the fielding restriction the player must respect when setting the field.
	/// </summary>
	public static string FIELDING_TACTICS = "You can adjust the field set for your bowlers here.\n\nRemember, only two fielders are allowed outside the circle in the first 6 overs.";

	public static string CLUB = "Here is an overview of the different aspects of your club. Remember, your club's reputation determines the quality of players you will be able to sign.\n\nYou can increase your reputation over time by building new facilities & doing well in the league.";

	public static string CALENDAR = "Here's your calendar for the season. Typically, you'll play each team twice - once at home, and once away.";

	/// <summary>
	/// The two in-match views, bowling and batting, each get their own message.
	/// </summary>
	public static string BOWLING_VIEW = "This is the bowling view.\n\nDepending on match condtions, you might want to change your field to be more aggressive/defensive.\n\nYou can also change the bowling lineup.";

	public static string BATTING_VIEW = "This is the batting view.\n\nYou can control your batsmen's aggression by changing the sliders.\n\nRemember, depending on match conditions you might also want to change your batting lineup.";

	public static string ROSTER_VIEW = "This is your roster. Click on a player for more information about him. \n\nRemember, you can adjust your preferred lineup by moving players up & down using the arrow buttons.";

	/// <summary>
	/// A warning about having signed several players on long contracts.
	/// </summary>
	public static string CONTRACTS_TOO_MANY_LONG_CONTRACTS = "It looks like you've signed a few players on long contracts! Remember, while long contracts may be cheap, it means you are stuck with the players you sign for multiple seasons unless you pay a release fee to let them go.";

	/// <summary>
	/// The following four entries are short help texts for individual stadium figures rather than
	/// whole screens.
	/// </summary>
	public static string FANS_HELP_TEXT = "This is the number of fans your club has. Clubs with a higher reputation will naturally have more fans.";

	public static string EXPECTED_TURNOUT_HELP_TEXT = "This is the number of fans expected to come to your next home game. Lower ticket prices will encourage more of your fans to come out! When you have a lot of fans, you can start charging higher prices ;-)";

	public static string EXPECTED_INCOME_HELP_TEXT = "This is the income you're likely to get from ticket sales for your next home game.";

	public static string MAINTENANCE_HELP_TEXT = "This is the maintenance cost for stadium upkeep per home game.";

	/// <summary>
	/// Shown by EyeOnCashCheckPoint when the balance is low early in the game.
	/// </summary>
	public static string EYE_ON_CASH_HELP_TEXT = "Whoa, it looks like you're burining through the cash. Make sure to not over-spend too early because that's a quick way to go bankrupt!";

}
