/*
 * Holds nine fixed cricket countries, each with a flag sprite path, a race and ten first and ten
 * last names, and draws random countries and random player names from them. The constructor is
 * private, so these nine are the only instances this code builds. getRandomCountryExcept relies on
 * Equals, which compares names only, so the country passed in is excluded even when it is a
 * separate object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A cricket country; equality is by name, so a copy read back from a save still matches the
/// static instances.
/// </summary>
[Serializable]
public class Country {

    /// <summary>
    /// Every name list here holds ten entries, so each country can form 10 × 10 = 100 different
    /// full names.
    /// </summary>
    public static Country AUSTRALIA = new Country("Australia", "flags/australia", Race.WHITE,
        new string[] { "Liam", "Noah", "Lachlan", "Hamish", "Angus", "Callum", "Riley", "Brody", "Declan", "Connor" },
        new string[] { "Hartley", "Cooper", "Bennett", "Lawson", "McKay", "Fraser", "Doyle", "Rowe", "Sutton", "Kellaway" });
    public static Country ENGLAND = new Country("England", "flags/england", Race.WHITE,
        new string[] { "Oliver", "George", "Alfie", "Edward", "Henry", "William", "Freddie", "Archie", "Rupert", "Toby" },
        new string[] { "Whitfield", "Ashby", "Pembroke", "Harding", "Carver", "Ellis", "Thornton", "Bramley", "Fairweather", "Linton" });
    public static Country INDIA = new Country("India", "flags/india", Race.INDIAN,
        new string[] { "Arun", "Vikram", "Nikhil", "Pranav", "Siddharth", "Aditya", "Kunal", "Tarun", "Harish", "Mohan" },
        new string[] { "Kulkarni", "Bhat", "Menon", "Deshpande", "Chopra", "Saxena", "Bansal", "Kapoor", "Malhotra", "Srinivasan" });
    public static Country NEW_ZEALAND = new Country("New Zealand", "flags/new_zealand", Race.WHITE,
        new string[] { "Finn", "Blake", "Jared", "Logan", "Hayden", "Reuben", "Nico", "Caleb", "Tane", "Mason" },
        new string[] { "Marsden", "Halloran", "Kerr", "Tully", "Barlow", "Ngata", "Whyte", "Paton", "Muir", "Grainger" });
    public static Country PAKISTAN = new Country("Pakistan", "flags/pakistan", Race.INDIAN,
        new string[] { "Bilal", "Hamza", "Danish", "Omer", "Zain", "Tariq", "Adeel", "Kamran", "Nadeem", "Saqib" },
        new string[] { "Chaudhry", "Abbasi", "Siddiqui", "Hashmi", "Durrani", "Lodhi", "Mirza", "Sheikh", "Gillani", "Baig" });
    public static Country SOUTH_AFRICA = new Country("South Africa", "flags/south_africa", Race.BLACK_OR_WHITE,
        new string[] { "Pieter", "Johan", "Sipho", "Thabo", "Willem", "Jaco", "Mandla", "Riaan", "Bongani", "Dirk" },
        new string[] { "van Wyk", "Nkosi", "Dlamini", "Coetzee", "Mokoena", "Venter", "Naidoo", "Swart", "Khumalo", "Joubert" });
    public static Country SRI_LANKA = new Country("Sri Lanka", "flags/sri_lanka", Race.INDIAN,
        new string[] { "Ruwan", "Sampath", "Kasun", "Tharindu", "Isuru", "Pradeep", "Nalin", "Chathura", "Madushan", "Asela" },
        new string[] { "Wijesinghe", "Abeysekera", "Karunaratne", "Gunawardena", "Ratnayake", "Samarasinghe", "Weerasinghe", "Dassanayake", "Liyanage", "Kumarasiri" });
    public static Country WEST_INDIES = new Country("West Indies", "flags/west_indies", Race.BLACK,
        new string[] { "Tyrone", "Leroy", "Winston", "Dwight", "Nigel", "Rohan", "Shane", "Kirk", "Orlando", "Akeem" },
        new string[] { "Mayers", "Clarke", "Blackwood", "Gittens", "Forde", "Alleyne", "Lashley", "Best", "Hinds", "Thorne" });
    public static Country ZIMBABWE = new Country("Zimbabwe", "flags/zimbabwe", Race.BLACK_OR_WHITE,
        new string[] { "Tinashe", "Farai", "Kudzai", "Tafadzwa", "Simba", "Nyasha", "Tapiwa", "Rufaro", "Gareth", "Trevor" },
        new string[] { "Moyo", "Ncube", "Sibanda", "Mpofu", "Mutasa", "Chikwanha", "Makoni", "Gumbo", "Nyathi", "Dube" });

    /// <summary>
    /// Declared after the nine fields because static initializers run in text order; placed above
    /// them, this list would be filled with nulls.
    /// </summary>
    private static List<Country> countries = new List<Country> {
        AUSTRALIA, ENGLAND, INDIA, NEW_ZEALAND, PAKISTAN, SOUTH_AFRICA, SRI_LANKA, WEST_INDIES, ZIMBABWE
    };

    public readonly string name;
    public readonly Race race;
    private readonly string flagSpritePath;
    private readonly string[] firstNames;
    private readonly string[] lastNames;

    private Country(string name, string flagSpritePath, Race race, string[] firstNames, string[] lastNames) {
        this.name = name;
        this.flagSpritePath = flagSpritePath;
        this.race = race;
        this.firstNames = firstNames;
        this.lastNames = lastNames;
    }

    /// <summary>
    /// Loads the sprite on every call; nothing is cached here.
    /// </summary>
    public Sprite getFlagSprite() {
        return Prefabs.loadSprite(flagSpritePath);
    }

    /// <summary>
    /// A first and a last name drawn from this country's lists.
    /// </summary>
    public string getRandomName() {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Length − 1 and never overruns the array.
        return firstNames[UnityEngine.Random.Range(0, firstNames.Length)] + " " + lastNames[UnityEngine.Random.Range(0, lastNames.Length)];
    }

    public static Country getRandomCountry() {
        return countries[UnityEngine.Random.Range(0, countries.Count)];
    }

    /// <summary>
    /// Filters by Equals, so any object with the same name is left out and one of the other eight
    /// is returned. A null argument matches nothing, so all nine stay eligible.
    /// </summary>
    public static Country getRandomCountryExcept(Country country) {
        List<Country> others = countries.Where(other => !other.Equals(country)).ToList();
        return others[UnityEngine.Random.Range(0, others.Count)];
    }

    /// <summary>
    /// A non-Country or null argument is never equal. The race, flag and name lists play no part in
    /// equality.
    /// </summary>
    public override bool Equals(object obj) {
        var other = obj as Country;
        if (other == null) {
            return false;
        }
        return other.name == name;
    }

    /// <summary>
    /// Hashes the same name that Equals compares, so equal countries land in the same bucket when
    /// used as dictionary keys.
    /// </summary>
    public override int GetHashCode() {
        return name.GetHashCode();
    }
}
