/*
 * Builds a league for one country. The constructor sets the logo path and display name, then
 * initTeams creates ten teams for each of the three countries and copies the chosen country's ten
 * into teams. Any country other than Australia or England takes the India setup. Each factory
 * returns a new Team on every call, pairing a name, a location, one of the first ten team colours
 * and a logo resource path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class League {

	public Country country;
    public string leagueLogo;
    public string leagueName;
	public List<Team> teams = new List<Team>();
	/// <summary>
	/// The per-country lists are filled for all three countries whatever the league's country;
	/// teams holds the same Team objects as the chosen country's list.
	/// </summary>
	public List<Team> indiaTeams = new List<Team>();
	public List<Team> australiaTeams = new List<Team>();
	public List<Team> englandTeams = new List<Team>();

	public League(Country country) {
		this.country = country;
        // The chain tests AUSTRALIA, then ENGLAND, and sends every other country, including INDIA,
        // to the last branch.
        if (country.Equals(Country.AUSTRALIA)) {
            leagueLogo = "league_logos/australia";
            leagueName = "Australia Big League";
        } else if (country.Equals(Country.ENGLAND)) {
            leagueLogo = "league_logos/england";
            leagueName = "English League";
        } else {
            leagueLogo = "league_logos/india";
            leagueName = "Indian Super Cup";
        }
        // initTeams reads country, so country must be assigned before this call.
        initTeams();
	}

    public Sprite logoSprite {
        get {
            // Prefabs.loadSprite is called on every read of this property.
            return Prefabs.loadSprite(leagueLogo);
        }
    }

    private static Team getMelbourne () {
        // Colour indexes 0 to 9 are reused in each league, so Melbourne, Mumbai and Lancashire all
        // take teamColors[0]; teamColors must hold at least ten entries.
        return new Team("Melbourne Moon", Location.MELBOURNE, T20Color.teamColors[0], "team_logos/melbourne", Country.AUSTRALIA);
    }

    private static Team getSydney () {
        return new Team("Sydney Lightning", Location.SYDNEY, T20Color.teamColors[1], "team_logos/sydney", Country.AUSTRALIA);
    }

    private static Team getPerth() {
        return new Team("Perth Wandereres", Location.PERTH, T20Color.teamColors[2], "team_logos/perth", Country.AUSTRALIA);
    }

    private static Team getAdelaide() {
        return new Team("Adelaide Anger", Location.ADELAIDE, T20Color.teamColors[3], "team_logos/adelaide", Country.AUSTRALIA);
    }

    private static Team getBrisbane() {
        return new Team("Brisbane Rhinos", Location.BRISBANE, T20Color.teamColors[4], "team_logos/brisbane", Country.AUSTRALIA);
    }

    private static Team getCanberra() {
        return new Team("Canberra Koalas", Location.CANBERRA, T20Color.teamColors[5], "team_logos/canberra", Country.AUSTRALIA);
    }

    private static Team getHobart() {
        return new Team("Hobart Packers", Location.HOBART, T20Color.teamColors[6], "team_logos/hobart", Country.AUSTRALIA);
    }

    private static Team getDarwin() {
        return new Team("Darwin Dingos", Location.DARWIN, T20Color.teamColors[7], "team_logos/darwin", Country.AUSTRALIA);
    }

    private static Team getGoldCoast() {
        return new Team("Gold Coast Surfers", Location.GOLD_COAST, T20Color.teamColors[8], "team_logos/gold_coast", Country.AUSTRALIA);
    }

    private static Team getCairns() {
        return new Team("Cairns Crocodiles", Location.CAIRNS, T20Color.teamColors[9], "team_logos/cairns", Country.AUSTRALIA);
    }

    // India league

    private static Team getMumbai () {
        // The India factories follow the same pattern, with colour indexes 0 to 9 in factory
        // order.
        return new Team("Mumbai Heat", Location.MUMBAI, T20Color.teamColors[0], "team_logos/mumbai", Country.INDIA);
    }

    private static Team getBengal () {
        // This team and the Punjab one use a city location (KOLKATA, CHANDIGARH) while their name
        // and logo path use the region.
        return new Team("Bengal Tigers", Location.KOLKATA, T20Color.teamColors[1], "team_logos/bengal", Country.INDIA);
    }

    private static Team getJaipur() {
        return new Team("Jaipur Kings", Location.JAIPUR, T20Color.teamColors[2], "team_logos/jaipur", Country.INDIA);
    }

    private static Team getPunjab() {
        return new Team("Punjab Warriors", Location.CHANDIGARH, T20Color.teamColors[3], "team_logos/punjab", Country.INDIA);
    }

    private static Team getBangalore() {
        return new Team("Bangalore Giants", Location.BANGALORE, T20Color.teamColors[4], "team_logos/bangalore", Country.INDIA);
    }

    private static Team getDelhi() {
        return new Team("Delhi Sultans", Location.DELHI, T20Color.teamColors[5], "team_logos/delhi", Country.INDIA);
    }

    private static Team getMadras() {
        return new Team("Madras Cobras", Location.CHENNAI, T20Color.teamColors[6], "team_logos/madras", Country.INDIA);
    }

    private static Team getHyderabad() {
        return new Team("Hyderabad Hammers", Location.HYDERABAD, T20Color.teamColors[7], "team_logos/hyderabad", Country.INDIA);
    }

    private static Team getPune() {
        return new Team("Pune Fire", Location.PUNE, T20Color.teamColors[8], "team_logos/pune", Country.INDIA);
    }

    private static Team getCochin() {
        // The name and logo path use "Kochi" while the location is Location.COCHIN.
        return new Team("Kochi Buccaneers", Location.COCHIN, T20Color.teamColors[9], "team_logos/kochi", Country.INDIA);
    }

    // England league

    private static Team getLanchashire () {
        // The England factories also use colour indexes 0 to 9 in factory order.
        return new Team("Lancashire Wolves", Location.LANCASHIRE, T20Color.teamColors[0], "team_logos/lancashire", Country.ENGLAND);
    }

    private static Team getYorkshire () {
        return new Team("Yorkshire Terriers", Location.YORKSHIRE, T20Color.teamColors[1], "team_logos/yorkshire", Country.ENGLAND);
    }

    private static Team getNottingham () {
        return new Team("Nottingham Outlaws", Location.NOTTINGHAM, T20Color.teamColors[2], "team_logos/nottingham", Country.ENGLAND);
    }

    private static Team getHampshire () {
        return new Team("Hampshire Villagers", Location.HAMPSHIRE, T20Color.teamColors[3], "team_logos/hampshire", Country.ENGLAND);
    }

    private static Team getEssex () {
        return new Team("Essex Cougars", Location.ESSEX, T20Color.teamColors[4], "team_logos/essex", Country.ENGLAND);
    }

    private static Team getSussex () {
        return new Team("Sussex Sharks", Location.SUSSEX, T20Color.teamColors[5], "team_logos/sussex", Country.ENGLAND);
    }

    private static Team getSomerset () {
        return new Team("Somerset Blizzards", Location.SOMERSET, T20Color.teamColors[6], "team_logos/somerset", Country.ENGLAND);
    }

    private static Team getMiddlesex () {
        return new Team("Middlesex Madness", Location.MIDDLESEX, T20Color.teamColors[7], "team_logos/middlesex", Country.ENGLAND);
    }

    private static Team getDurham () {
        return new Team("Durham Dynamite", Location.DURHAM, T20Color.teamColors[8], "team_logos/durham", Country.ENGLAND);
    }

    private static Team getLeicester () {
        return new Team("Leicester Underdogs", Location.LEICESTER, T20Color.teamColors[9], "team_logos/leicester", Country.ENGLAND);
    }

	/// <summary>
	/// Add order sets each team's position in the lists and does not follow colour indexes:
	/// Adelaide comes first but has colour 3, and England lists Middlesex fifth with colour 7.
	/// </summary>
	private void initTeams() {
        australiaTeams.Add(getAdelaide());
        australiaTeams.Add(getBrisbane());
        australiaTeams.Add(getCanberra());
        australiaTeams.Add(getHobart());
        australiaTeams.Add(getDarwin());
        australiaTeams.Add(getMelbourne());
        australiaTeams.Add(getPerth());
        australiaTeams.Add(getSydney());
        australiaTeams.Add(getCairns());
        australiaTeams.Add(getGoldCoast());

        englandTeams.Add(getLanchashire());
        englandTeams.Add(getYorkshire());
        englandTeams.Add(getNottingham());
        englandTeams.Add(getHampshire());
        englandTeams.Add(getMiddlesex());
        englandTeams.Add(getSussex());
        englandTeams.Add(getSomerset());
        englandTeams.Add(getEssex());
        englandTeams.Add(getDurham());
        englandTeams.Add(getLeicester());

        indiaTeams.Add(getMumbai());
        indiaTeams.Add(getBengal());
        indiaTeams.Add(getJaipur());
        indiaTeams.Add(getPunjab());
        indiaTeams.Add(getBangalore());
        indiaTeams.Add(getDelhi());
        indiaTeams.Add(getMadras());
        indiaTeams.Add(getHyderabad());
        indiaTeams.Add(getPune());
        indiaTeams.Add(getCochin());

        // Sets leagueLogo to the same path the constructor already chose, then copies the matching
        // ten teams into teams.
        if (country.Equals(Country.AUSTRALIA)) {
            leagueLogo = "league_logos/australia";
            teams.AddRange(australiaTeams);
        } else if (country.Equals(Country.ENGLAND)){
            leagueLogo = "league_logos/england";
            teams.AddRange(englandTeams);
        } else {
            leagueLogo = "league_logos/india";
            teams.AddRange(indiaTeams);
        }
    }
}
