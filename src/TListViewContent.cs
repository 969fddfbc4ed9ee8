/*
 * Empties a list container by destroying each child and detaching all of them at once.
 */
using UnityEngine;

public class TListViewContent : MonoBehaviour
{

    public void clear()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject.Destroy(transform.GetChild(i).gameObject);
        }
        // Detaching makes childCount read zero right away, since Destroy only takes effect at the
        // end of the frame.
        transform.DetachChildren();
    }
    
}
