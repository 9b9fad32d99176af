/*
 * Scrolls a credits transform upward while the menu is open. Showing or hiding the menu snaps the
 * crawl back to its fixed start point, and the crawl also jumps back once it rises past y 3000.
 */
using UnityEngine;

public class CreditsMenu : Menu
{
	public Transform creditsCrawl;
	public float speed;
	Vector3 _initialPosition;

	bool _animateCrawl;

	public void Start()
	{
		_initialPosition = new Vector3(0, -275, 400);
	}

	public override void Show(bool animated)
	{
		base.Show(animated);
		creditsCrawl.localPosition = _initialPosition;
		_animateCrawl = true;
	}

	public override void Hide(bool animated)
	{
		base.Hide(animated);
		creditsCrawl.localPosition = _initialPosition;
		_animateCrawl = false;
	}

	private void Update()
	{
		if (!_animateCrawl) { return; }

		creditsCrawl.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);

		// Sending the crawl back to the start at y 3000 makes the credits loop for as long as the
		// menu stays open.
		if (creditsCrawl.localPosition.y > 3000)
		{
			creditsCrawl.localPosition = _initialPosition;
		}
	}
}
