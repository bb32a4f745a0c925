/*
 * On click, closes all items, resets the scroll-view camera and shows this tab's item through the
 * controller found in Awake.
 */
using UnityEngine;

public class TabButton : MonoBehaviour 
{
	public ShopSelectionController controller;
	public int queueItem;
	public Transform ScrollViewCamera;
	
	void Awake()
	{
		controller		= GameObject.FindGameObjectWithTag("listSelection").GetComponent<ShopSelectionController>();
		ScrollViewCamera = GameObject.Find("scrollViewCamera").transform;
	}
	
	void OnClick()
	{
		Messenger.Broadcast("CloseAllItems");
		ScrollViewCamera.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		// queueItem is 1-based: 3 shows index 2.
		controller.ShowItem(queueItem - 1);
	}
}
