/*
 * Styles the pages of a HorizontalScrollSnap around the current page. The selected page is
 * enlarged and fully shown, and its neighbours are shrunk and dimmed. Tapping a neighbour scrolls
 * the snap one page towards it. onSelectNew runs once from Start for the initial page, then again
 * for every newly selected page.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class CustomHorizontalScrollSnap : MonoBehaviour {

	public HorizontalScrollSnap snap;
	public GameObject container;

	/// <summary>
	/// True only until the first onSelectNew call, so the initial styling from Start makes no drag
	/// sound.
	/// </summary>
	private bool start = true;

	void Start () {
		onSelectNew (snap.CurrentPage);
	}

	public void onSelectNew(int item)
	{
		if (!start) {
			ItemDragSound.Play ();
		}
		start = false;
		
		
		// Pages are indexed by the order of Image components under the container, so the i-th
		// Image must belong to page i.
		Image[] images = container.GetComponentsInChildren<Image>();
		
		for(int e = 0; e < images.Length; e++){
			images[e].zeroAlpha();
		}
		
		Vector2 transformScaleValue = new Vector2 (0.7f, 0.7f);
		// Example with five images: item 0 dims image 1 only, item 4 dims image 3 only, and item 2
		// dims images 1 and 3, wiring 3 to NextScreen and 1 to PreviousScreen.
		if (item == 0) {
			images[1].lowAlpha();
            images[1].transform.localScale = transformScaleValue;
			makeNextScreenListener(images[1].GetComponent<Button>());
		}else if(item == images.Length - 1){
			images[images.Length - 2].lowAlpha();
            images[images.Length - 2].transform.localScale = transformScaleValue;
            makePreviousScreenListener(images[images.Length - 2].GetComponent<Button>());
		}else{
			images[item - 1].lowAlpha();
			images[item + 1].lowAlpha();
            images[item - 1].transform.localScale = transformScaleValue;
            images[item + 1].transform.localScale = transformScaleValue;
            makeNextScreenListener(images[item + 1].GetComponent<Button>());
			makePreviousScreenListener(images[item - 1].GetComponent<Button>());
		}
		
		images[item].regularAlpha();
		images[item].transform.localScale = new Vector2 (1.2f, 1.2f);
		// The selected page keeps no click action, so tapping it does nothing.
		images[item].GetComponent<Button>().onClick.RemoveAllListeners();
	}
	
	private void makeNextScreenListener(Button button)
	{
		UnityAction callback = snap.NextScreen;
		// Clearing first keeps a button from collecting another handler each time it becomes a
		// neighbour again.
		button.onClick.RemoveAllListeners ();
		button.onClick.AddListener (() =>
		                            {
			callback();
		});
	}
	
	private void makePreviousScreenListener(Button button)
	{
		UnityAction callback = snap.PreviousScreen;
		button.onClick.RemoveAllListeners ();
		button.onClick.AddListener (() =>
		                            {
			callback();
		});
	}
}
