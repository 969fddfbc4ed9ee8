/*
 * Keeps a fixed roster of predefined icon players and draws random ones by country. Each roster
 * entry is a static IconPlayer built once, with a profile, batting and bowling presets, a Skill
 * and two attributes. The constructor copies those shared objects into the icons list, so every
 * PlayerIcons instance refers to the same player objects. getIconPlayersNotInPlayerTeam reads the
 * current game's player team from GameManager, so a game must exist before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class PlayerIcons {

    /// <summary>
    /// Filled in constructor order, grouped by country. The order only decides which index a random
    /// draw lands on, not the odds of any icon being picked.
    /// </summary>
    public List<Player> icons;

    /// <summary>
    /// Static field initializers have already run when this constructor executes. So every field
    /// added here is a built object, even though the fields are declared further down.
    /// </summary>
    public PlayerIcons() {
        icons = new List<Player>();
        icons.Add(rDravid);
        icons.Add(sGanguly);
        icons.Add(sTendulkar);
        icons.Add(vSehwag);
        icons.Add(vKohli);
        icons.Add(yuvrajS);
        icons.Add(msDhoni);

        icons.Add(kapilDev);
        icons.Add(jSrinath);

        icons.Add(dBradman);
        icons.Add(rPonting);
        icons.Add(mHayden);
        icons.Add(dMartin);
        icons.Add(gMcgrath);
        icons.Add(sWarne);

        icons.Add(gBoycott);
        icons.Add(andrewFlintoff);
        icons.Add(ianBotham);

        icons.Add(imranKhan);
        icons.Add(wasimAkram);
        icons.Add(waqarYounis);

        icons.Add(abdeVilliers);
        icons.Add(shawnPollock);

        icons.Add(sJayasuriya);
        icons.Add(muralitharan);

        icons.Add(bLara);
        icons.Add(mHolding);

        icons.Add(andyFlower);
        icons.Add(heathStreak);

        icons.Add(stephenFleming);
        icons.Add(danielVettori);

    }

    /// <summary>
    /// Returns up to count icons of the given country that the player's team does not hold, in
    /// random order and without repeats. If fewer are eligible, all of them come back; a count of
    /// zero or less gives an empty list. For example, asking for 10 from a country with 6 eligible
    /// icons returns those 6.
    /// </summary>
    public List<Player> getIconPlayersNotInPlayerTeam(int count, Country country) {
        // ToList makes a working copy, so the draws below can shrink it without touching icons. An
        // icon counts as taken when List.Contains finds an equal object among the team's players.
        var countryIcons = icons.Where(icon => icon.profile.nationality == country
                                           && !GameManager.currentGame.playerTeam.players.Contains(icon)).ToList();
        var chosenIcons = new List<Player>();
        for (var i = 0; i < count; i++) {
            if (countryIcons.Count == 0) {
                break;
            }
            // Random.Range with int bounds excludes the upper bound, so the index spans 0 to Count
            // − 1.
            var randomIndex = UnityEngine.Random.Range(0, countryIcons.Count);
            var chosenIcon = countryIcons[randomIndex];
            // Removing the pick from the working copy prevents duplicates within one call while
            // leaving the roster intact for later calls.
            countryIcons.Remove(chosenIcon);
            chosenIcons.Add(chosenIcon);
        }
        return chosenIcons;
    }

    /// <summary>
    /// Skill takes consistency, aggression, economy and incisiveness in that order, so this entry
    /// is rated 97, 76, 11 and 7 respectively.
    /// </summary>
    private static IconPlayer rDravid = new IconPlayer(
            new PlayerProfile("12", "Rahud David", Country.INDIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.OFF_SPIN,
            new Skill(97, 76, 11, 7),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer sGanguly = new IconPlayer(
            new PlayerProfile("33", "Sourav Ranguly", Country.INDIA),
            BatsmanType.TOP_ORDER_LEFT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(89, 91, 30, 35),
            PlayerAttribute.REGULAR,
            MentalAttribute.DETERMINED_TO_WIN);

    private static IconPlayer sTendulkar = new IconPlayer(
            new PlayerProfile("4", "Sachen Dendulkar", Country.INDIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.LEG_SPIN,
            new Skill(98, 92, 30, 35),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    /// <summary>
    /// The fifth argument also accepts a BattingAttribute, here BIG_HITTER, in place of the
    /// PlayerAttribute.REGULAR most entries use.
    /// </summary>
    private static IconPlayer vSehwag = new IconPlayer(
            new PlayerProfile("4", "Virender Sehwad", Country.INDIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.OFF_SPIN,
            new Skill(82, 97, 35, 49),
            BattingAttribute.BIG_HITTER,
            MentalAttribute.COOL_UNDER_PRESSUE);

    /// <summary>
    /// SPECIALIST_CHASING is a second BattingAttribute option used in the fifth slot.
    /// </summary>
    private static IconPlayer vKohli = new IconPlayer(
            new PlayerProfile("36", "Virat Kohlee", Country.INDIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(98, 98, 17, 15),
            BattingAttribute.SPECIALIST_CHASING,
            MentalAttribute.COOL_UNDER_PRESSUE);

    private static IconPlayer yuvrajS = new IconPlayer(
            new PlayerProfile("19", "Yuvrag Singh", Country.INDIA),
            BatsmanType.MIDDLE_ORDER_LEFT_HAND,
            BowlerType.SLOW_LEFT_ARM,
            new Skill(83, 97, 45, 68),
            BattingAttribute.BIG_HITTER,
            MentalAttribute.REGULAR);

    private static IconPlayer msDhoni = new IconPlayer(
            new PlayerProfile("4", "M.S. Dhone", Country.INDIA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(95, 97, 8, 12),
            PlayerAttribute.REGULAR,
            MentalAttribute.DETERMINED_TO_WIN);

    private static IconPlayer kapilDev = new IconPlayer(
            new PlayerProfile("4", "Kapil Rev", Country.INDIA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(82, 94, 93, 92),
            PlayerAttribute.REGULAR,
            MentalAttribute.DETERMINED_TO_WIN);

    /// <summary>
    /// Ratings may sit near zero, as with 2 and 3 here. Skill caps only the upper end, so low
    /// numbers pass through unchanged.
    /// </summary>
    private static IconPlayer jSrinath = new IconPlayer(
            new PlayerProfile("33", "Javagal Srinat", Country.INDIA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_RIGHT_HAND,
            new Skill(2, 3, 91, 84),
            PlayerAttribute.REGULAR,
            MentalAttribute.DETERMINED_TO_WIN);

    private static IconPlayer dBradman = new IconPlayer(
            new PlayerProfile("9", "Don Birdman", Country.AUSTRALIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.LEG_SPIN,
            new Skill(99, 95, 2, 0),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer rPonting = new IconPlayer(
            new PlayerProfile("9", "Ricke Punting", Country.AUSTRALIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(98, 91, 4, 8),
            PlayerAttribute.REGULAR,
            MentalAttribute.DETERMINED_TO_WIN);

    /// <summary>
    /// The image string is not unique: "4" appears here and on four earlier profiles, so it cannot
    /// serve as a player's identity.
    /// </summary>
    private static IconPlayer mHayden = new IconPlayer(
            new PlayerProfile("4", "Mattheu Haiden", Country.AUSTRALIA),
            BatsmanType.TOP_ORDER_LEFT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(91, 94, 0, 0),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer dMartin = new IconPlayer(
            new PlayerProfile("1", "Damient Martin", Country.AUSTRALIA),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(90, 81, 0, 0),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer gMcgrath = new IconPlayer(
            new PlayerProfile("25", "Glenn McCrath", Country.AUSTRALIA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(0, 2, 98, 96),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer sWarne = new IconPlayer(
            new PlayerProfile("1", "Shane Warne", Country.AUSTRALIA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.LEG_SPIN,
            new Skill(34, 45, 96, 98),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer sJayasuriya = new IconPlayer(
            new PlayerProfile("7", "Sanath Tayasuriya", Country.SRI_LANKA),
            BatsmanType.TOP_ORDER_LEFT_HAND,
            BowlerType.SLOW_LEFT_ARM,
            new Skill(81, 96, 58, 65),
            BattingAttribute.BIG_HITTER,
            MentalAttribute.REGULAR);

    /// <summary>
    /// A BowlingAttribute, BREAKS_PARTNERSHIPS, can fill the fifth argument too.
    /// </summary>
    private static IconPlayer muralitharan = new IconPlayer(
            new PlayerProfile("39", "Nuttiah Nuralitharan", Country.SRI_LANKA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.OFF_SPIN,
            new Skill(3, 6, 95, 99),
            BowlingAttribute.BREAKS_PARTNERSHIPS,
            MentalAttribute.REGULAR);

    /// <summary>
    /// The batting preset and the Skill numbers are set independently, so a lower-order preset can
    /// still carry batting-side ratings of 91 and 94.
    /// </summary>
    private static IconPlayer imranKhan = new IconPlayer(
            new PlayerProfile("12", "Imrin Khan", Country.PAKISTAN),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_RIGHT_HAND,
            new Skill(91, 94, 92, 98),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);
    private static IconPlayer wasimAkram = new IconPlayer(
            new PlayerProfile("32", "Wasim Ikram", Country.PAKISTAN),
            BatsmanType.LOWER_ORDER_LEFT_HAND,
            BowlerType.FAST_LEFT_HAND,
            new Skill(46, 52, 95, 99),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);
    private static IconPlayer waqarYounis = new IconPlayer(
            new PlayerProfile("4", "Waqar Younis", Country.PAKISTAN),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_RIGHT_HAND,
            new Skill(12, 17, 92, 99),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer bLara = new IconPlayer(
            new PlayerProfile("7", "Brian Lada", Country.WEST_INDIES),
            BatsmanType.TOP_ORDER_LEFT_HAND,
            BowlerType.LEG_SPIN,
            new Skill(93, 90, 4, 0),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer mHolding = new IconPlayer(
            new PlayerProfile("35", "Michael Holding", Country.WEST_INDIES),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_RIGHT_HAND,
            new Skill(4, 8, 95, 99),
            BowlingAttribute.BREAKS_PARTNERSHIPS,
            MentalAttribute.DETERMINED_TO_WIN);

    /// <summary>
    /// One of only two middle-order presets in the roster; the other is the left-handed entry
    /// declared earlier.
    /// </summary>
    private static IconPlayer abdeVilliers = new IconPlayer(
            new PlayerProfile("2", "A.B. de Villerd", Country.SOUTH_AFRICA),
            BatsmanType.MIDDLE_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(98, 99, 20, 23),
            BattingAttribute.BIG_HITTER,
            MentalAttribute.COOL_UNDER_PRESSUE);
    private static IconPlayer shawnPollock = new IconPlayer(
            new PlayerProfile("16", "Shawn Pollick", Country.SOUTH_AFRICA),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(61, 70, 92, 97),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer andrewFlintoff = new IconPlayer(
            new PlayerProfile("18", "Andrew Blintoff", Country.ENGLAND),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_RIGHT_HAND,
            new Skill(80, 98, 81, 93),
            BattingAttribute.BIG_HITTER,
            MentalAttribute.REGULAR);
    private static IconPlayer ianBotham = new IconPlayer(
            new PlayerProfile("26", "Ian Bothem", Country.ENGLAND),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(83, 91, 95, 96),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer gBoycott = new IconPlayer(
            new PlayerProfile("11", "Geoff Boycoll", Country.ENGLAND),
            BatsmanType.TOP_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(94, 80, 5, 9),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer andyFlower = new IconPlayer(
            new PlayerProfile("9", "Andi Blower", Country.ZIMBABWE),
            BatsmanType.LOWER_ORDER_LEFT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(84, 92, 2, 3),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer heathStreak = new IconPlayer(
            new PlayerProfile("18", "Heath Streal", Country.ZIMBABWE),
            BatsmanType.LOWER_ORDER_RIGHT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(23, 31, 80, 84),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    private static IconPlayer stephenFleming = new IconPlayer(
            new PlayerProfile("25", "Stephin Bleming", Country.NEW_ZEALAND),
            BatsmanType.TOP_ORDER_LEFT_HAND,
            BowlerType.FAST_MEDIUM_RIGHT_HAND,
            new Skill(91, 86, 1, 2),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

    /// <summary>
    /// Last roster field. A field declared here is only drawable once the constructor also adds it
    /// to icons, since the draw reads icons alone.
    /// </summary>
    private static IconPlayer danielVettori = new IconPlayer(
            new PlayerProfile("21", "Daniel Vellori", Country.NEW_ZEALAND),
            BatsmanType.LOWER_ORDER_LEFT_HAND,
            BowlerType.SLOW_LEFT_ARM,
            new Skill(54, 48, 91, 80),
            PlayerAttribute.REGULAR,
            MentalAttribute.REGULAR);

}
