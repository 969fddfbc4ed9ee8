/*
 * Fixed money amounts for the game, most of them built from smaller ones. For example, THOUSAND is
 * 100 * 5 * 2 = 1000, and HUNDRED_THOUSAND is 1000 * 100 = 100000.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public static int HUNDRED = 100;
    /// <summary>
    /// Static initializers run in textual order. Each derived field therefore needs the fields it
    /// uses to sit above it; a field moved below one of its users would still read as zero when
    /// that user is computed.
    /// </summary>
    public static int FIVE_HUNDRED = Money.HUNDRED * 5;
    public static int THOUSAND = Money.FIVE_HUNDRED * 2;
    
    public static int FIVE_THOUSAND = 5000;
    public static int TEN_THOUSAND = Money.FIVE_THOUSAND * 2;
    public static int TWENTY_THOUSAND = Money.TEN_THOUSAND * 2;
    public static int FIFTY_THOUSAND = Money.TEN_THOUSAND * 5;
    public static int SEVENTY_THOUSAND = Money.TEN_THOUSAND * 7;
    public static int HUNDRED_THOUSAND = Money.THOUSAND * 100;
    public static int TWO_HUNDRED_THOUSAND = Money.HUNDRED_THOUSAND * 2;
    
    public static int QUARTER_MILLION = 250000;
    public static int HALF_MILLION = Money.QUARTER_MILLION * 2;
    public static int MILLION = Money.HALF_MILLION * 2;
    public static int TWO_MILLION = Money.MILLION * 2;
    public static int THREE_MILLION = Money.MILLION * 3;
    public static int FOUR_MILLION = Money.MILLION * 4;
    public static int FIVE_MILLION = Money.MILLION * 5;
    
    public static int TEN_MILLION = Money.MILLION * 10;
    public static int FIFTY_MILLION = Money.MILLION * 50;
}
