/*
 * Represents a named place, with shared static instances for Australian, Indian and English
 * places, and compares places by their name string alone. Each isX predicate calls Equals against
 * one of those static instances. Any Location whose name matches therefore answers true, including
 * a separately constructed or deserialized copy. The name is fixed at construction and is the
 * whole of a Location's identity.
 */
using System;

[Serializable]
public class Location
{
    /// <summary>
    /// The only state and the sole equality key; it is readonly, so a Location's identity cannot
    /// change after construction.
    /// </summary>
    public readonly string name;

    public Location(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Two Locations are equal when their names match, and the references are not compared, so two
    /// separate instances both named "Perth" are equal.
    /// </summary>
    public override bool Equals(object obj)
    {

        var location = obj as Location;
        // The as cast yields null both for a null argument and for any object that is not a
        // Location, and either case returns false.
        if (location == null)
        {
            return false;
        }
        // String == is an ordinal, case-sensitive comparison, so "perth" does not equal PERTH, and
        // two null names compare equal.
        return location.name == name;

    }

    // Equality methods

    public bool isAdelaide()
    {
        // This predicate and each one below call Equals against one static instance, so the answer
        // depends only on this object's name matching that instance's name.
        return Equals(Location.ADELAIDE);
    }

    public bool isHobart()
    {
        return Equals(HOBART);
    }

    public bool isCanberra()
    {
        return Equals(CANBERRA);
    }

    public bool isPerth()
    {
        return Equals(PERTH);
    }

    public bool isSydney()
    {
        return Equals(SYDNEY);
    }

    public bool isBrisbane()
    {
        return Equals(BRISBANE);
    }

    public bool isDarwin()
    {
        return Equals(DARWIN);
    }

    public bool isMelbourne()
    {
        return Equals(MELBOURNE);
    }

    public bool isGoldCoast()
    {
        return Equals(GOLD_COAST);
    }

    public bool isCairns()
    {
        return Equals(CAIRNS);
    }

    public bool isMumbai()
    {
        return Equals(MUMBAI);
    }

    public bool isBangalore()
    {
        return Equals(BANGALORE);
    }

    public bool isChennai()
    {
        return Equals(CHENNAI);
    }

    public bool isKolkata()
    {
        return Equals(KOLKATA);
    }

    public bool isDelhi()
    {
        return Equals(DELHI);
    }

    public bool isChandigarh()
    {
        return Equals(CHANDIGARH);
    }

    public bool isJaipur()
    {
        return Equals(JAIPUR);
    }

    public bool isHyderabad()
    {
        return Equals(HYDERABAD);
    }

    public bool isPune()
    {
        return Equals(PUNE);
    }

    public bool isCochin()
    {
        return Equals(COCHIN);
    }

    public bool isLancashire()
    {
        return Equals(LANCASHIRE);
    }

    public bool isHampshire()
    {
        return Equals(HAMPSHIRE);
    }

    public bool isYorkshire()
    {
        return Equals(YORKSHIRE);
    }

    public bool isNottingham()
    {
        return Equals(NOTTINGHAM);
    }

    public bool isSussex()
    {
        return Equals(SUSSEX);
    }

    public bool isSomerset()
    {
        return Equals(SOMERSET);
    }

    public bool isEssex()
    {
        return Equals(ESSEX);
    }

    public bool isMiddlesex()
    {
        return Equals(MIDDLESEX);
    }

    public bool isDurham()
    {
        return Equals(DURHAM);
    }

    public bool isLeicester()
    {
        return Equals(LEICESTER);
    }

    // Australia

    public static Location ADELAIDE = new Location("Adelaide");
    public static Location HOBART = new Location("Hobart");
    public static Location CANBERRA = new Location("Canberra");
    public static Location PERTH = new Location("Perth");
    public static Location SYDNEY = new Location("Sydney");
    public static Location BRISBANE = new Location("Brisbane");
    public static Location DARWIN = new Location("Darwin");
    public static Location MELBOURNE = new Location("Melbourne");
    /// <summary>
    /// The stored name includes the space, so isGoldCoast needs exactly "Gold Coast".
    /// </summary>
    public static Location GOLD_COAST = new Location("Gold Coast");
    public static Location CAIRNS = new Location("Cairns");

    // India

    public static Location MUMBAI = new Location("Mumbai");
    public static Location BANGALORE = new Location("Bangalore");
    public static Location CHENNAI = new Location("Chennai");
    public static Location KOLKATA = new Location("Kolkata");
    public static Location DELHI = new Location("Delhi");
    public static Location CHANDIGARH = new Location("Chandigarh");
    public static Location JAIPUR = new Location("Jaipur");
    public static Location HYDERABAD = new Location("Hyderabad");
    public static Location PUNE = new Location("Pune");
    public static Location COCHIN = new Location("Cochin");

    // England

    public static Location LANCASHIRE = new Location("Stretford");
    /// <summary>
    /// In this group the field name is a county but the stored name is a town, e.g. LANCASHIRE
    /// holds "Stretford" and MIDDLESEX holds "London", so new Location("Lancashire") does not equal
    /// LANCASHIRE.
    /// </summary>
    public static Location YORKSHIRE = new Location("Leeds");
    public static Location HAMPSHIRE = new Location("Southampton");
    public static Location NOTTINGHAM = new Location("Nottingham");
    public static Location SUSSEX = new Location("Brighton & Hove");
    public static Location MIDDLESEX = new Location("London");
    public static Location ESSEX = new Location("Chelmsford");
    public static Location SOMERSET = new Location("Taunton");
    public static Location DURHAM = new Location("Durham");
    public static Location LEICESTER = new Location("Leicester");
}
