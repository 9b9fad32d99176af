/*
 * A game-over label that moves between an off-screen spot and the centre. Display moves it in,
 * enables its collider, and plays its sound once per showing. Pressing the label calls Hide, which
 * moves it away, disables the collider and rearms the sound.
 */
using UnityEngine;

public class GameOverLabel : MonoBehaviour
{
    Vector3 idlePosition = new Vector3(0, 700, 0);
    Vector3 activePosition = new Vector3(0, 0, 0);

    public Level level;
    private bool soundPlayed;

    private void Start()
    {
    }

    public void Display()
    {
        transform.localPosition = activePosition;
        transform.collider.enabled = true;

        // Display may be called again while the label is already shown. This flag holds the sound
        // to one play until Hide resets it.
        if (!soundPlayed)
        {
            gameObject.GetComponent<AudioSource>().Play();
            soundPlayed = true;
        }
    }

    public void Hide()
    {
        transform.localPosition = idlePosition;
        transform.collider.enabled = false;
        soundPlayed = false;
    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
        Hide();
    }
}
