/*
 * Keeps a sprite on the meteor by copying its position, rotation, scale and colour each frame,
 * shown only in the matching game rank.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class FollowPlayer : MonoBehaviour {

    Player _player;
    Game _game;
    UISprite _sprite;

    public bool isGourmet;

    // Use this for initialization
    void Awake()
    {
        _player = FindObjectOfType(typeof(Player)) as Player;
        _game = FindObjectOfType(typeof(Game)) as Game;
        _sprite = GetComponent<UISprite>();
    }

    // Update is called once per frame
    void Update()
    {
        // With isGourmet set the sprite shows only in Gourmet rank, otherwise only outside it.
        _sprite.enabled = isGourmet ? _game.Rank == Game.GameRank.Gourmet : _game.Rank != Game.GameRank.Gourmet;
        transform.localPosition = _player.transform.localPosition;
        transform.localRotation = _player.transform.localRotation;
        transform.localScale = _player.transform.localScale;
        _sprite.color = _player.color;
    }
}
