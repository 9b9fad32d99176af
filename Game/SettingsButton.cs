/*
 * Holds references to a settings menu object, a list of other menu objects and a sprite, all
 * assigned in the inspector. Its press handler ignores releases and takes no further action.
 */
using System.Collections.Generic;
using UnityEngine;

public class SettingsButton : MonoBehaviour
{
    public GameObject settingsMenu;
    public List<GameObject> otherMenus;

    public UISprite sprite;

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnPress(bool isPressed)
    {
        if (!isPressed) { return; }
    }
}
