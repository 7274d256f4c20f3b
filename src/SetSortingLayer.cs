/*
 * Switches a renderer between its original sorting layer and order and a configured pair,
 * optionally applying the configured pair at Start.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour {

	public int sortingOrder;
	public string layer;
	int currentSortingOrder;
	string currentLayer;

	public bool OnStartSet;

	void Start () {
		// Captured before any change, so ReSetSorting can restore the values the renderer had at
		// Start.
		currentLayer = gameObject.GetComponent<Renderer> ().sortingLayerName;
		currentSortingOrder = gameObject.GetComponent<Renderer> ().sortingOrder;
		if (OnStartSet) {
						gameObject.GetComponent<Renderer> ().sortingLayerName = layer;
						gameObject.GetComponent<Renderer> ().sortingOrder = sortingOrder;
				}
	}

	public void SetSorting()
	{		
		gameObject.GetComponent<Renderer> ().sortingLayerName = layer;
		gameObject.GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}
	public void ReSetSorting()
	{
		gameObject.GetComponent<Renderer> ().sortingLayerName = currentLayer;
		gameObject.GetComponent<Renderer> ().sortingOrder = currentSortingOrder;
	}

	
}
