/*
 * RateStar switches one star between gold and grey. RateStars.onClick colours the stars up to the
 * chosen value gold and the rest grey, then passes the value to the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateStar : MonoBehaviour {

	public Image star;
	public int value;

	public void color() {
		star.color = T20Color.STAR_GOLD.color;
	}

	public void white() {
		star.color = T20Color.STAR_GREY.color;
	}

}
public class RateStars : MonoBehaviour {

	public RateStar[] stars;
	public HavingFunOverlay overlay;

	/// <summary>
	/// For example, value 3 with five stars colours indices 0 to 2 gold and indices 3 and 4 grey.
	/// </summary>
	public void onClick(int value) {
		for(int i = 0; i < value; i++) {
			stars[i].color();
		}
		for(int i = value; i < stars.Length; i++) {
			stars[i].white();
		}
		overlay.onClickRate(value);
	}

}
