/*
 * Returns a random sprite from the inspector-assigned array for a game type. NONE, or any type not
 * matched, falls back to the STAR sprites.
 */
using UnityEngine;

public class GameSpriteGroup : MonoBehaviour
{
    public Sprite[] GAME_STAR_SPRITE = new Sprite[5];
    public Sprite[] GAME_LOL_SPRITE = new Sprite[5];
    public Sprite[] GAME_FIFA_SPRITE = new Sprite[5];
    public Sprite[] GAME_OVERWICH_SPRITE = new Sprite[3];
    public Sprite[] GAME_UNIVERSAL_SPRITE = new Sprite[2];   

    public Sprite GetRandomSprite(GameInformation.GameType _GameType)
    {
        // Random.Range with int bounds excludes the upper bound, so the index is always valid as
        // long as the array is not empty.
        if (_GameType == GameInformation.GameType.STAR)
            return GAME_STAR_SPRITE[Random.Range(0, GAME_STAR_SPRITE.Length)];
        if (_GameType == GameInformation.GameType.FIFA)
            return GAME_FIFA_SPRITE[Random.Range(0, GAME_FIFA_SPRITE.Length)];
        if (_GameType == GameInformation.GameType.LOL)
            return GAME_LOL_SPRITE[Random.Range(0, GAME_LOL_SPRITE.Length)];
        if (_GameType == GameInformation.GameType.OVERWICH)
            return GAME_OVERWICH_SPRITE[Random.Range(0, GAME_OVERWICH_SPRITE.Length)];
        if (_GameType == GameInformation.GameType.UNIVERSAL)
            return GAME_UNIVERSAL_SPRITE[Random.Range(0, GAME_UNIVERSAL_SPRITE.Length)];
        return GAME_STAR_SPRITE[Random.Range(0, GAME_STAR_SPRITE.Length)];
    }
}
