/*
 * Holds a player's image string, name and country, and generates random profiles. getRandomProfile
 * takes the race from the country, switching to the Sikh group for about 1 in 24 Indian players.
 * It then draws an image from that race's array, and a name either from the country or, for Sikh
 * players, from a local first-name list followed by Singh. The playerName property stores the full
 * name but shortens long ones when read.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class PlayerProfile {

    private string playerFullName;
    public readonly string image;
    public readonly Country nationality;

    public PlayerProfile(string image, string name, Country nationality) {
        this.image = image;
        // Assigns through the property setter, so the full name lands in playerFullName.
        this.playerName = name;
        this.nationality = nationality;
    }

    /// <summary>
    /// Reading shortens a name that contains a space and exceeds 16 characters to its initial plus
    /// everything after the first space. For example, "Abcdefghij Klmnopq" (18 characters) reads as
    /// "A. Klmnopq"; a single word of any length is returned whole.
    /// </summary>
    public string playerName {
        get {
            if (!playerFullName.Contains(" ")) {
                return playerFullName;
            }
            if (playerFullName.Length > 16) {
                return playerFullName.Substring(0, 1) + ". " + playerFullName.Substring(playerFullName.IndexOf(" ") + 1);
            } else {
                return playerFullName;
            }
        }
        // Setting keeps the full text; only reading applies the shortening.
        set { playerFullName = value; }
    }

    private static string[] indianFaces = new string[] { "4", "6", "12", "15", "17", "19", "23", "30", "31", "32", "33", "35", "36", "37", "38", "39", "40" };
    /// <summary>
    /// A single entry, so every Sikh profile gets this same image string.
    /// </summary>
    private static string[] sikhFaces = new string[] { "34" };
    private static string[] blackFaces = new string[] { "4", "6", "12", "15", "17", "19", "23", "30" };
    private static string[] whiteFaces = new string[] { "1", "2", "3", "5", "9", "10", "11", "14", "16", "18", "20", "21", "22", "24", "25", "26", "27", "28", "29" };
    private static string[] sikhFirstNames = new string[] { "Agamdeep", "Agampreet", "Ajinder", "Aman", "Amandeep", "Amanjeet", "Amanpreet",
        "Amardeep", "Amrinder", "Anupreet", "Atamveer", "Balbir", "Baldev", "Baljeet", "Balvinder", "Balwant", "Barindra",
        "Bhagwant", "Bhupinder", "Birindar", "Bishanpal", "Brijender", "Charandeep", "Charanjeet", "Dalbir", "Daljeet",
        "Deepinder", "Devendar", "Dharampal", "Dharamveer", "Dharmender", "Dilawar", "Dilshad", "Gunbir", "Gurbachan",
        "Gurbaksh", "Gurcharan", "Gurdas", "Gurdeep", "Gurinder", "Gurjeet", "Gurjinder", "Gurmeet", "Gurnam", "Gurpal",
        "Gurpreet", "Gursharan", "Gurubachan", "Gurucharan", "Gurudas", "Gurudeep", "Gurusharan", "Gurvinder", "Happy",
        "Harbhajan", "Harbinder", "Harendra", "Haricharan", "Harjeet", "Harjeevan", "Harjinder", "Harjyot", "Harmeet",
        "Harnam", "Harpreet", "Himmat", "Inderdeep", "Inderjeet", "Indirjot", "Jagjeet", "Jagmohan", "Jasbir", "Jasdeep",
        "Jaspal", "Jaspinder", "Jasvinder", "Joginder", "Kanwaljeet", "Kartar", "Khushwant", "Kirpal", "Kuldeep", "Kuljeet",
        "Kulwant", "Kulwinder", "Lakhbir", "Lali", "Lucky", "Maan", "Madanapal", "Manajith", "Mandeep", "Mandira", "Maninder",
        "Manipal", "Manjeet", "Manmeet", "Manmohan", "Manpreet", "Mohinder", "Nampreet", "Nanaki", "Narinder", "Navbir",
        "Navjot", "Pardeep", "Parmeet", "Parminder", "Prakash", "Praneeta", "Preet", "Prem", "Raghubir", "Rajbir", "Rajender",
        "Rajveer", "Rajvinder", "Ranbir", "Ranjit", "Ranveer", "Rasbir", "Roopindar", "Sachdev", "Santa", "Sarabjeet", "Satnam",
        "Satpal", "Satpreet", "Satvinder", "Shamsher", "Sukhbir", "Sukhcharan", "Sukhdev", "Sukhinder", "Sukhjot", "Sukhpreet",
        "Sukhwinder", "Sundar", "Surinder", "Surjit", "Talwinder", "Tanveer", "Tegbir", "Tejinder", "Tufan", "Uddam",
        "Veerindar", "Viraj", "Yashpal", "Zorawar" };

    public static PlayerProfile getRandomProfile(Country nationality) {
        var race = nationality.race;
        // Random.Range(0, 24) gives 0 to 23, so the override hits one Indian profile in 24 on
        // average. Profiles from other countries keep their country's race.
        if (nationality.Equals(Country.INDIA) && UnityEngine.Random.Range(0, 24) == 0) {
            race = Race.SIKH;
        }
        var faces = getFacesToPickFrom(race);
        var chosenFace = faces[UnityEngine.Random.Range(0, faces.Length)];
        // The country name is drawn even for Sikh players and then replaced below.
        var name = nationality.getRandomName();
        if (race == Race.SIKH) {
            name = sikhFirstNames[UnityEngine.Random.Range(0, sikhFirstNames.Length)] + " Singh";
        }
        return new PlayerProfile(chosenFace, name, nationality);
    }

    private static string[] getFacesToPickFrom(Race race) {
        switch (race) {
            case Race.INDIAN:
                return indianFaces;
            case Race.SIKH:
                return sikhFaces;
            case Race.WHITE:
                return whiteFaces;
            case Race.BLACK:
                return blackFaces;
            case Race.BLACK_OR_WHITE:
                // Countries of this race pick the black or white array with even odds, per
                // profile.
                return UnityEngine.Random.Range(0, 2) == 0 ? blackFaces : whiteFaces;
            default:
                // Any race without a case here throws, so adding a Race value needs a matching
                // array.
                throw new UnityException("Why are we here");
        }
    }


}
